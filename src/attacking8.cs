/// <summary>
/// Enemy8's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking8 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled8;
	}
}
