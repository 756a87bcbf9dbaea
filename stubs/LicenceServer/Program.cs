// Stand-in for the licence service that the registration dialog asks (ServiceReference1.IService1,
// basicHttpBinding, App.config's endpoint). It runs on this machine and always refuses: every POST
// to /Service1.svc gets a SOAP 1.1 IsRegister answer of false, so the trial limit stays in force.
var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls("http://localhost:8733");
var app = builder.Build();

app.MapPost("/Service1.svc", () => Results.Content(
    "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
    "<IsRegisterResponse xmlns=\"http://tempuri.org/\"><IsRegisterResult>false</IsRegisterResult></IsRegisterResponse>" +
    "</s:Body></s:Envelope>",
    "text/xml; charset=utf-8"));

app.Run();
