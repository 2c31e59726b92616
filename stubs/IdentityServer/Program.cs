// A stand-in for the identity service, which can't be had here: it keeps users, roles, claims and tokens in memory.
using DortaZa.IdentityUsers.Commands.UpdateIdentityUser;
using Welnoro.Identity.Contracts.Claims;
using Welnoro.Identity.Contracts.Roles;
using Welnoro.Identity.Contracts.Users;

var app = WebApplication.Create(args);
var tokens = new HashSet<string>();
var users = new Dictionary<Guid, IdentityUserDto>();
var passwords = new Dictionary<Guid, string>();
var claims = new List<ExtClaimDto>();
var admin = Guid.NewGuid();
users[admin] = new(admin, app.Configuration["Admin:UserName"]!);
passwords[admin] = app.Configuration["Admin:Password"]!;

app.Use(async (context, next) =>
{
    if (context.Request.Path == "/api/1/identity-users/login" || tokens.Contains(context.Request.Headers.Authorization.ToString()))
        await next();
    else
        context.Response.StatusCode = 401;
});

app.MapPost("/api/1/identity-users/login", (LoginUserDto login) =>
{
    if (!users.Values.Any(u => u.UserName == login.UserName && passwords[u.Id] == login.Password))
        return Results.Unauthorized();
    var token = Guid.NewGuid().ToString("N");
    tokens.Add("Bearer " + token);
    return Results.Text(token);
});
app.MapPost("/api/1/identity-users/GetListByIds", (List<string> ids) => users.Values.Where(u => ids.Contains(u.Id.ToString())));
Map("/api/1/identity-users", users, (Guid id, CreateIdentityUserDto dto) =>
{
    passwords[id] = dto.Password;
    return new(id, dto.UserName);
}, (Guid id, UpdateIdentityUserDto dto) => new(id, dto.UserName));
Map("/api/1/roles", new Dictionary<Guid, IdentityRoleDto>(), (Guid id, CreateIdentityRoleDto dto) => new(id, dto.Name),
    (Guid id, UpdateIdentityRoleDto dto) => new(id, dto.Name));

app.MapGet("/api/1/claim", () => claims);
app.MapPost("/api/1/claim", (InputClaimDto dto) =>
{
    claims.Add(new(dto.ClaimType, dto.ClaimValue));
    return claims[^1];
});
app.MapPut("/api/1/claim/{type}/{value}", (string type, string value, InputClaimDto dto) =>
{
    var index = claims.IndexOf(new(type, value));
    return index < 0 ? Results.NotFound() : Results.Ok(claims[index] = new(dto.ClaimType, dto.ClaimValue));
});
app.MapDelete("/api/1/claim/{type}/{value}", (string type, string value) =>
    claims.Remove(new(type, value)) ? Results.Ok(new ExtClaimDto(type, value)) : Results.NotFound());

app.Run();

void Map<T, TCreate, TUpdate>(string path, Dictionary<Guid, T> store, Func<Guid, TCreate, T> create, Func<Guid, TUpdate, T> update)
{
    app.MapGet(path, () => store.Values);
    app.MapGet(path + "/{id:guid}", (Guid id) => store.TryGetValue(id, out var entry) ? Results.Ok(entry) : Results.NotFound());
    app.MapPost(path, (TCreate dto) =>
    {
        var id = Guid.NewGuid();
        return store[id] = create(id, dto);
    });
    app.MapPut(path + "/{id:guid}", (Guid id, TUpdate dto) =>
        store.ContainsKey(id) ? Results.Ok(store[id] = update(id, dto)) : Results.NotFound());
    app.MapDelete(path + "/{id:guid}", (Guid id) => store.Remove(id, out var entry) ? Results.Ok(entry) : Results.NotFound());
}
