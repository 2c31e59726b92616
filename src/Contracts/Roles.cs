/*
 * Role records: a role with its id, and name-only bodies for creating and updating one.
 */
using System;

namespace Welnoro.Identity.Contracts.Roles;

public record IdentityRoleDto(Guid Id, string Name);

public record CreateIdentityRoleDto(string Name);

public record UpdateIdentityRoleDto(string Name);
