// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).

namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default = 0,
        Black = 1,
        White = 2,
        Silver = 3,
        Blue = 4,
        Green = 5,
        Lime = 6,
        Teal = 7,
        Orange = 8,
        Brown = 9,
        Pink = 10,
        Magenta = 11,
        Purple = 12,
        Red = 13,
        Yellow = 14
    }

    public enum MetroThemeStyle
    {
        Default = 0,
        Light = 1,
        Dark = 2
    }

    public enum MetroLabelSize
    {
        Small = 0,
        Medium = 1,
        Tall = 2
    }

    public enum MetroLabelWeight
    {
        Light = 0,
        Regular = 1,
        Bold = 2
    }

    public enum MetroButtonSize
    {
        Small = 0,
        Medium = 1,
        Tall = 2
    }

    public enum MetroComboBoxSize
    {
        Small = 0,
        Medium = 1,
        Tall = 2
    }

    public enum MetroCheckBoxSize
    {
        Small = 0,
        Medium = 1,
        Tall = 2
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType
    {
        None = 0,
        Flat = 1,
        DropShadow = 2,
        SystemShadow = 3,
        AeroShadow = 4
    }
}
