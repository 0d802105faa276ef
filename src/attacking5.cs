/// <summary>
/// Enemy5's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking5 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled5;
	}
}
