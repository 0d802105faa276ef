/// <summary>
/// Enemy3's attack: attacking's, with its own killed flag.
/// </summary>
public class attacking3 : attacking {

	protected override bool killed () {
		return heroattack.enemykilled3;
	}
}
