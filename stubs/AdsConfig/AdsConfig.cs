// Stand-in for the ads-config server (http://www.adsconfig.example/OBRETOAds.php), which can't be had here.
// Run as: AdsConfig PORT GameName=MIX ...  It listens on 127.0.0.1:PORT, where http_proxy points the game's
// requests, and answers a POST with komut=Ads by the mix configured for the posted id, else with nothing.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class AdsConfig
{
    public static void Main(string[] args) => Serve(args).Run();

    public static WebApplication Serve(params string[] args)
    {
        var mixes = args.Skip(1).Select(a => a.Split('=')).ToDictionary(p => p[0], p => p[1]);
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        var app = builder.Build();
        app.Urls.Add("http://127.0.0.1:" + args[0]);
        app.MapPost("/OBRETOAds.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            return form["komut"] == "Ads" && mixes.TryGetValue(form["id"], out var mix) ? mix : "";
        });
        return app;
    }
}
