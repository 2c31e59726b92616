/*
 * Request body that carries only the new user name for a user update.
 */
namespace DortaZa.IdentityUsers.Commands.UpdateIdentityUser;

public record UpdateIdentityUserDto(string UserName);
