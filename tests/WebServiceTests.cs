/*
 * Starts an in-process web server on a free local port that echoes the method, the body and an
 * X-Echo header as JSON. It then checks a form POST and a failing GET made through the web
 * service. Each check prints on success and throws on failure.
 */
#:sdk Microsoft.NET.Sdk.Web
#:project ../src/WebServices.csproj
#:property PublishAot=false
using CYDAVIK.WebServices.V1.Core;
using CYDAVIK.WebServices.V1.Interfaces;

var app = WebApplication.Create(["--urls=http://127.0.0.1:0"]);
app.Run(async context =>
{
	context.Response.StatusCode = context.Request.Path == "/" ? 200 : 404;
	context.Response.Headers["X-Echo"] = context.Request.Headers["X-Echo"];
	await context.Response.WriteAsJsonAsync(new {context.Request.Method, Body = await new StreamReader(context.Request.Body).ReadToEndAsync()});
});
await app.StartAsync();
var url = new Uri(app.Urls.First());
// The callbacks and the promise handlers each store the reply they got, so the checks can compare
// them.
IWebResponse kept = null, broken = null, called = null;

var post = new WebRequestFactory().Create(url, CYDAVIK.WebServices.V1.Core.HttpMethod.Post);
post.Fields["field"] = "value";
post.BinaryData["file"] = "data"u8.ToArray();
post.BinaryNames["file"] = "a.txt";
post.Headers["X-Echo"] = "sent";
post.SuccessCallback = response => called = response;
new WebService().Request(post).Then(response => kept = response);
// In the multipart body, the field's part header ends with its name, followed by a blank line and
// then the value.
Check("post a form", called == kept && kept.As<Echo>() is {Method: "POST"} echo && echo.Body.Contains("field\r\n\r\nvalue") && echo.Body.Contains("name=file; filename=a.txt"));
Check("send and read headers", kept.GetFirstHeaderValue("x-echo") == "sent" && kept.HasHeader("content-type") && kept.GetFirstHeaderValue("X-Absent") == null);

// Any path other than / gets a 404, and this GET carries no body.
var get = new WebRequestFactory().Create(new Uri(url, "missing"));
get.FailureCallback = response => called = response;
new WebService().Request(get).Catch(response => broken = response);
Check("a failed GET", broken.StatusCode == 404 && called == broken && broken.As(typeof(Echo)) is Echo {Method: "GET", Body: ""});

void Check(string job, bool works) => Console.WriteLine(works ? "works: " + job : throw new Exception(job));

record Echo(string Method, string Body) : IWebPayload;
