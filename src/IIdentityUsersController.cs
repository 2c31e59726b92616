/*
 * Refit client for identity user accounts. It covers create, read, update and delete calls keyed
 * by user Guid, a bulk lookup and a login call, each sent as an HTTP request under
 * /api/1/identity-users.
 */
using Welnoro.Identity.Contracts.Users;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DortaZa.IdentityUsers.Commands.UpdateIdentityUser;

namespace Welnoro.Service.Interop.Identity.V1;

[Headers("Authorization: Bearer")]
public interface IIdentityUsersController
{
    [Get("/api/1/identity-users")]
    Task<IReadOnlyCollection<IdentityUserDto>> GetAll(
        CancellationToken cancellationToken);

    /// <summary>
    /// This uses POST so the id list travels as the request body rather than in the query string.
    /// Ids are strings here, while the other calls take a Guid.
    /// </summary>
    [Post("/api/1/identity-users/GetListByIds")]
    Task<IReadOnlyCollection<IdentityUserDto>> GetListByIds(IReadOnlyCollection<string> usersIds,
        CancellationToken cancellationToken);

    [Get("/api/1/identity-users/{userId}")]
    Task<IdentityUserDto> Get(
        Guid userId,
        CancellationToken cancellationToken);

    [Post("/api/1/identity-users")]
    Task<IdentityUserDto> Create(
        CreateIdentityUserDto createIdentityUserDto,
        CancellationToken cancellationToken);

    /// <summary>
    /// The user to change is picked by the userId in the path, while the body's type comes from the
    /// DortaZa command namespace.
    /// </summary>
    [Put("/api/1/identity-users/{userId}")]
    Task<IdentityUserDto> Update(Guid userId,
        UpdateIdentityUserDto updateIdentityUserDto,
        CancellationToken cancellationToken);

    [Delete("/api/1/identity-users/{userId}")]
    Task<IdentityUserDto> Delete(
        Guid userId,
        CancellationToken cancellationToken);

    /// <summary>
    /// Because the return type is string, Refit hands back the raw response body without
    /// deserializing it, so whatever the server sends on login arrives as text.
    /// </summary>
    [Post("/api/1/identity-users/login")]
    Task<string> Login(LoginUserDto loginUserDto,
        CancellationToken cancellationToken);
}
