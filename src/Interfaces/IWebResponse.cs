/*
 * Read-only view of an HTTP call's result: a success flag, a status code and an address, with the
 * body read as text, raw bytes or a typed payload, plus lookup of headers by name.
 */
using System;
using System.Collections.Generic;

namespace CYDAVIK.WebServices.V1.Interfaces
{
    public interface IWebResponse
    {
        bool                Success {get;}
        int                 StatusCode {get;}
        Uri                 Uri {get;}

        T                   As<T>() where T : IWebPayload;
        IWebPayload         As(Type type);
        string              GetText();
        byte[]              GetBytes();
        bool                HasHeader(string headerName);
        List<string>        GetHeaderValues(string headerName);
        string              GetFirstHeaderValue(string headerName);
    }
}
