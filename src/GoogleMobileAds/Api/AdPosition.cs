using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
/// <summary>
/// Position of an ad on the screen.
/// </summary>
public enum AdPosition
{
    /// <summary>
    /// Top of the screen.
    /// </summary>
    Top,

    /// <summary>
    /// Bottom of the screen.
    /// </summary>
    Bottom,

    /// <summary>
    /// Top left corner of the screen.
    /// </summary>
    TopLeft,

    /// <summary>
    /// Top right corner of the screen.
    /// </summary>
    TopRight,

    /// <summary>
    /// Bottom left corner of the screen.
    /// </summary>
    BottomLeft,

    /// <summary>
    /// Bottom right corner of the screen.
    /// </summary>
    BottomRight,

    /// <summary>
    /// Center of the screen.
    /// </summary>
    Center
}
}
