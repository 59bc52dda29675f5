using System.Text.Json;
using Governance.ViewModel.Login;
using Microsoft.JSInterop;

namespace Governance.Web.Client.Services;

/// <summary>
/// The signed-in user as the client knows it.
/// </summary>
public class Principal
{
    public Guid? UserId { get; set; }
    public string Name { get; set; }
    public string FullName { get; set; }
    public string[] Roles { get; set; } = Array.Empty<string>();
}

/// <summary>
/// Builds the principal from the server's sign-in answer and keeps it in the browser's local
/// storage, so a reload of the page, or another tab of the browser, keeps the user signed in.
/// </summary>
public class PrincipalService
{
    private const string StorageKey = "principal";

    private readonly IJSRuntime _js;

    private Principal _principal;

    public PrincipalService(IJSRuntime js)
    {
        _js = js;
    }

    public async Task<Principal> Login(UserLoginOutputViewModel user)
    {
        _principal = new Principal
        {
            UserId = user.UserId,
            Name = user.Name,
            FullName = user.FullName,
            Roles = user.Roles ?? Array.Empty<string>()
        };
        await _js.InvokeVoidAsync("localStorage.setItem", StorageKey, JsonSerializer.Serialize(_principal));
        return _principal;
    }

    public async Task<Principal> Load()
    {
        if (_principal == null)
        {
            var stored = await _js.InvokeAsync<string>("localStorage.getItem", StorageKey);
            _principal = stored == null ? null : JsonSerializer.Deserialize<Principal>(stored);
        }

        return _principal;
    }
}
