/*
 * Refit client for managing roles on the identity service: list, fetch, create, update and delete
 * roles. Refit turns each call into a request under /api/1/roles.
 */
using Welnoro.Identity.Contracts.Roles;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Welnoro.Service.Interop.Identity.V1;

/// <summary>
/// The token after Bearer is added by the authorization getter in the RefitSettings used to build
/// this client.
/// </summary>
[Headers("Authorization: Bearer")]
public interface IIdentityRolesController
{
    [Get("/api/1/roles")]
    Task<IReadOnlyCollection<IdentityRoleDto>> GetAll(
        CancellationToken cancellationToken);

    [Get("/api/1/roles/{roleId}")]
    Task<IdentityRoleDto> GetById(Guid roleId,
        CancellationToken cancellationToken);

    [Post("/api/1/roles")]
    Task<IdentityRoleDto> Create(
        CreateIdentityRoleDto createIdentityRoleDto,
        CancellationToken cancellationToken);

    [Put("/api/1/roles/{roleId}")]
    Task<IdentityRoleDto> UpdateRole(Guid roleId,
        UpdateIdentityRoleDto updateIdentityRoleDto,
        CancellationToken cancellationToken);

    [Delete("/api/1/roles/{roleId}")]
    Task<IdentityRoleDto> DeleteRole(Guid roleId,
        CancellationToken cancellationToken);
}
