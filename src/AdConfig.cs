/// <summary>
/// Holds one static flag that BannerManager checks before showing or hiding banners.
/// </summary>
public class AdConfig {
    public static readonly bool BANNERS_ENABLED = true;
}
