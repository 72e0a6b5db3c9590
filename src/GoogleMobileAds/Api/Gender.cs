/*
 * Declares a three-member gender enum whose default value, zero, is Unknown.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
