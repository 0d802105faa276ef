/// <summary>
/// Enemy10's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking10 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled10;
	}
}
