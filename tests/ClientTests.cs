/*
 * Drives the identity client interfaces over HTTP against an in-memory host from
 * WebApplicationFactory, checking login and the user, role and claim operations. Through
 * IClassFixture the class shares one factory, while xUnit builds a new instance for each test, so
 * token starts empty in every test. Every client reads token on each request, so logging in after
 * a client is made still authenticates it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Refit;
using Welnoro.Identity.Contracts.Claims;
using Welnoro.Service.Interop.Identity.V1;
using Xunit;

namespace Security.Tests;

public class ClientTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    private string token = "";

    /// <summary>
    /// Each call makes a fresh HttpClient against the shared host; the getter is a closure over the
    /// field, not a copy of its current value.
    /// </summary>
    private T Client<T>() => RestService.For<T>(factory.CreateClient(),
        new RefitSettings { AuthorizationHeaderValueGetter = (_, _) => new ValueTask<string>(token) });

    /// <summary>
    /// If login fails, Refit throws before the assignment, so the previous token stays.
    /// </summary>
    private async Task Login(string userName = "admin", string password = "admin") =>
        token = await Client<IIdentityUsersController>().Login(new(userName, password), default);

    /// <summary>
    /// Passes only when the call throws Refit's ApiException with exactly this status; a call that
    /// succeeds or throws another exception fails the test.
    /// </summary>
    private static async Task Refused(HttpStatusCode status, Func<Task> call) =>
        Assert.Equal(status, (await Assert.ThrowsAsync<ApiException>(call)).StatusCode);

    [Fact]
    public async Task Login_gives_the_token_that_the_calls_carry()
    {
        var users = Client<IIdentityUsersController>();
        await Refused(HttpStatusCode.Unauthorized, () => users.GetAll(default));
        // A wrong password must give 401, and token stays empty.
        await Refused(HttpStatusCode.Unauthorized, () => Login("admin", "wrong"));
        await Login();
        await users.GetAll(default);
    }

    [Fact]
    public async Task Users_are_created_found_updated_and_deleted()
    {
        await Login();
        var users = Client<IIdentityUsersController>();
        var ann = await users.Create(new("ann", "ann-password"), default);
        var bob = await users.Create(new("bob", "bob-password"), default);
        // Record equality compares Id and UserName, so the result must hold exactly ann.
        Assert.Equal([ann], await users.GetListByIds([ann.Id.ToString()], default));
        await users.Update(ann.Id, new("anna"), default);
        Assert.Equal("anna", (await users.Get(ann.Id, default)).UserName);
        // Logs in under the new name with the password given at creation, so the update must keep
        // the password.
        await Login("anna", "ann-password");
        await users.Delete(bob.Id, default);
        Assert.DoesNotContain(bob, await users.GetAll(default));
    }

    [Fact]
    public async Task Roles_are_created_updated_and_deleted()
    {
        await Login();
        var roles = Client<IIdentityRolesController>();
        var role = await roles.Create(new("reader"), default);
        Assert.Contains(role, await roles.GetAll(default));
        await roles.UpdateRole(role.Id, new("writer"), default);
        Assert.Equal("writer", (await roles.GetById(role.Id, default)).Name);
        await roles.DeleteRole(role.Id, default);
        // After the delete, fetching the role must give 404.
        await Refused(HttpStatusCode.NotFound, () => roles.GetById(role.Id, default));
    }

    [Fact]
    public async Task Claims_are_updated_and_deleted_by_type_and_value()
    {
        await Login();
        var claims = Client<IIdentityClaimsController>();
        await claims.CreateClaim(new("team", "red"), default);
        await claims.CreateClaim(new("team", "blue"), default);
        await claims.UpdateClaim("team", "red", new("team", "green"), default);
        await claims.DeleteClaim("team", "blue", default);
        // Red became green and blue was removed, so exactly one claim should remain.
        Assert.Equal(new ExtClaimDto("team", "green"), Assert.Single(await claims.GetAll(default)));
    }
}
