namespace GoogleMobileAds.Api {

/// <summary>
/// Enum specifying the gender of the ad targeting demographic.
/// </summary>
public enum Gender {

    // Indicates that the gender is unknown.
    Unknown = 0,

    // Indicates that the gender of the user is male.
    Male = 1,

    // Indicates that the gender of the user is female.
    Female = 2,
};

};  // namespace GoogleMobileAds.Api
