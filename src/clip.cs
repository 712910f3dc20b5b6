/// <summary>
/// Sound indexes into KontrolaZvuka.sviZvuci used by the decor screens.
/// </summary>
public static class clip {
	public const int button_click = 0;
	public const int daLiJeDovoljnoNovca = 5;
	public const int ravenicaJosNovca = 9;
	public const int swoosh_decor_shop = 11;
	public const int decor_flip = 32;
	public const int zvuk_sobe_kuhinje = 71;
}
