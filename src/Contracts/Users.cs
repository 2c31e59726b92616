/*
 * User records: a user with its id, and name-and-password bodies for creation and login.
 */
using System;

namespace Welnoro.Identity.Contracts.Users;

public record IdentityUserDto(Guid Id, string UserName);

public record CreateIdentityUserDto(string UserName, string Password);

public record LoginUserDto(string UserName, string Password);
