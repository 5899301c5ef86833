/*
 * Marks the types that a response's JSON body can be deserialized into.
 */
namespace CYDAVIK.WebServices.V1.Interfaces
{
	public interface IWebPayload
	{
	}
}
