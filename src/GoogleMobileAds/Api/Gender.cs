using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
/// <summary>
/// Gender of the user.
/// </summary>
public enum Gender
{
    /// <summary>
    /// Gender is Unknown.
    /// </summary>
    Unknown,

    /// <summary>
    /// Gender is Male.
    /// </summary>
    Male,

    /// <summary>
    /// Gender is Female.
    /// </summary>
    Female
}
}
