/*
 * Claim records holding a type and a value, which compare by value.
 */
namespace Welnoro.Identity.Contracts.Claims;

public record ExtClaimDto(string ClaimType, string ClaimValue);

public record InputClaimDto(string ClaimType, string ClaimValue);
