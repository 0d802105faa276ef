/// <summary>
/// Enemy4's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking4 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled4;
	}
}
