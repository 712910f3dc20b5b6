/// <summary>
/// Kinds of tile content, by direction where one applies: body, corners, eaten body, head, tail,
/// empty and food. ParceTableExpert.UkljuciDeo selects children by member name, not by these
/// values. For example, NormalnoDesno (1) shows child 0, and Hrana (29) shows child 28 because
/// PraznoPolje takes value 28 without a child.
/// </summary>
public enum TipParceta
{
    NormalnoDesno = 1,
    NormalnoLevo = 0,
    NormalnoGore = 2,
    NormalnoDole = 3,

    Krivina1 = 4,
    Krivina2 = 5,
    Krivina3 = 6,
    Krivina4 = 7,

    PojedenoLevo = 8,
    PojedenoDesno = 9,
    PojedenoGore = 10,
    PojedenoDole = 11,
    PojedenoKrivina1 = 12,
    PojedenoKrivina2 = 13,
    PojedenoKrivina3 = 14,
    PojedenoKrivina4 = 15,

    GlavaDesno = 16,
    GlavaLevo = 17,
    GlavaGore = 18,
    GlavaDole = 19,
    GlavaPojedenoDesno = 20,
    GlavaPojedenoLevo = 21,
    GlavaPojedenoGore = 22,
    GlavaPojedenoDole = 23,

    RepDesno = 24,
    RepLevo = 25,
    RepGore = 26,
    RepDole = 27,

    PraznoPolje = 28,

    Hrana = 29,
    HranaSpec1Levo = 30,
    HranaSpec1Desno = 31,
    HranaSpec2Levo = 32,
    HranaSpec2Desno = 33,
    HranaSpec3Levo = 34,
    HranaSpec3Desno = 35,
    HranaSpec4Levo = 36,
    HranaSpec4Desno = 37,
    HranaSpec5Levo = 38,
    HranaSpec5Desno = 39,
}
