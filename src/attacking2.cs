/// <summary>
/// Enemy2's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking2 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled2;
	}
}
