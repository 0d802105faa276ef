/// <summary>
/// Enemy6's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking6 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled6;
	}
}
