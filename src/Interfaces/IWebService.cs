/*
 * Sends a request and returns a promise of its response.
 */
using CYDAVIK.Promises.V1.Interfaces;

namespace CYDAVIK.WebServices.V1.Interfaces
{
	public interface IWebService
    {
		IPromise<IWebResponse> Request(IWebRequest webRequest);
    }
}
