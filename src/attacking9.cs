/// <summary>
/// Enemy9's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking9 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled9;
	}
}
