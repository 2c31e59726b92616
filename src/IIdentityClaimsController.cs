/*
 * Refit client for the identity service's claim endpoints. Refit generates the implementation,
 * sending each method as an HTTP request and deserializing the reply into claim DTOs.
 */
using Welnoro.Identity.Contracts.Claims;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Welnoro.Service.Interop.Identity.V1;

[Headers("Authorization: Bearer")]
public interface IIdentityClaimsController
{
    [Get("/api/1/claim")]
    Task<IReadOnlyCollection<ExtClaimDto>> GetAll(
        CancellationToken cancellationToken);

    [Post("/api/1/claim")]
    Task<ExtClaimDto> CreateClaim(InputClaimDto createClaimDto, CancellationToken cancellationToken);

    /// <summary>
    /// Claims are addressed by type and value in the path, filled in by parameter name, and the DTO
    /// goes in the request body.
    /// </summary>
    [Put("/api/1/claim/{claimType}/{claimValue}")]
    Task<ExtClaimDto> UpdateClaim(string claimType,
        string claimValue,
        InputClaimDto updatedClaimDto,
        CancellationToken cancellationToken);

    [Delete("/api/1/claim/{claimType}/{claimValue}")]
    Task<ExtClaimDto> DeleteClaim(string claimType,
        string claimValue,
        CancellationToken cancellationToken);
}
