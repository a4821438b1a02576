/*
 * Generic callback that receives a result of type R, where R must implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R> where R : Result
	{
	    void onResult(R arg_Result_1);
	}
}
