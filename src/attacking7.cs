/// <summary>
/// Enemy7's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking7 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled7;
	}
}
