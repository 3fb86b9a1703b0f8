/*
 * Declares a result contract whose single member returns its Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    } // Result
} // Com.Google.Android.Gms.Common.Api
