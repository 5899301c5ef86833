/*
 * Enumerates the HTTP verbs that a web request's Method property can hold.
 */
namespace CYDAVIK.WebServices.V1.Core
{
    public enum HttpMethod
    {
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }
}
