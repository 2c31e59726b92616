/*
 * Logs in with the name and password from the second and third arguments against the service at
 * the first argument, then prints each user's id and name.
 */
#:project ../src/Security.csproj
#:property PublishAot=false
using System;
using System.Threading.Tasks;
using Refit;
using Welnoro.Service.Interop.Identity.V1;

var token = "";
// The getter reads token on each request, so the calls made after login carry the token it
// returned.
var users = RestService.For<IIdentityUsersController>(args[0],
    new RefitSettings { AuthorizationHeaderValueGetter = (_, _) => new ValueTask<string>(token) });
token = await users.Login(new(args[1], args[2]), default);
foreach (var user in await users.GetAll(default))
    Console.WriteLine($"{user.Id} {user.UserName}");
