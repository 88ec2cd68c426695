/// <summary>
/// Ball skins in the order of their sprites; the value is the index saved under "Skin".
/// </summary>
public enum SkinIndex
{
    skin00, skin01, skin02, skin03, skin04, skin05, skin06, skin07, skin08, skin09,
    skin10, skin11, skin12, skin13, skin14, skin15, skin16, skin17, skin18, skin19,
    skin20, skin21, skin22, skin23, skin24, skin25, skin26, skin27
}
