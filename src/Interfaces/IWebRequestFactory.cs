/*
 * Creates request objects for a URI, using GET when the caller passes no verb.
 */
using CYDAVIK.WebServices.V1.Core;
using System;

namespace CYDAVIK.WebServices.V1.Interfaces
{
    public interface IWebRequestFactory
    {
        IWebRequest Create(Uri uri, HttpMethod httpMethod = HttpMethod.Get);
    }
}
