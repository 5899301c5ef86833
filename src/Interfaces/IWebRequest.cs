/*
 * Describes an outgoing HTTP request whose parts can all be changed: target address, verb,
 * headers, string fields, and byte-array data with names keyed by string. A factory creates it and
 * a web service sends it, with the result delivered through a promise instead of the deprecated
 * callbacks.
 */
using CYDAVIK.WebServices.V1.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYDAVIK.WebServices.V1.Interfaces
{
    public interface IWebRequest
    {
        Uri                         Uri {get;set;}
        Dictionary<string, string>  Fields {get;set;}
        Dictionary<string, byte[]>  BinaryData {get;set;}
        Dictionary<string, string>  BinaryNames {get;set;}
        Dictionary<string, string>  Headers {get;set;}
        HttpMethod                  Method {get;set;}

        [Obsolete("Use Then() with promise returned from IWebService.")]
        Action<IWebResponse>        SuccessCallback {get;set;}

        [Obsolete("Use Catch() with promise returned from IWebService.")]
        Action<IWebResponse>        FailureCallback {get;set;}
    }
}
