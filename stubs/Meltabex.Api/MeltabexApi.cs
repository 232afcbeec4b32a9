// Stand-in for the Meltabex back end: the minimal API (auth, assets, queue, events, look-ups, documents).
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.StaticFiles;
using static Meltabex.Api.Store;

namespace Meltabex.Api;

public static class MeltabexApi
{
    static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { IncludeFields = true };

    public static WebApplication Build(string[] args)
    {
        var b = WebApplication.CreateBuilder(args);
        var urls = (b.Configuration["urls"] is { Length: > 0 } u ? u : "http://127.0.0.1:5080").Split(';', StringSplitOptions.RemoveEmptyEntries);
        b.WebHost.UseUrls(urls.Select(x => Regex.Replace(x.Trim(), @"//(\[[^\]]*\]|[^:/]+)", "//127.0.0.1")).ToArray());
        b.Logging.SetMinimumLevel(LogLevel.Warning);
        b.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.IncludeFields = true);
        var seedPath = Path.GetFullPath(b.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), Json) ?? throw new InvalidDataException(seedPath);
        var st = new Store(seed, Path.Combine(Path.GetDirectoryName(seedPath)!, "files"), TimeSpan.FromSeconds(b.Configuration.GetValue("TokenLifetime", 8 * 3600.0)));
        var app = b.Build();
        var gate = new SemaphoreSlim(1);

        // One request at a time; bearer check on all but the two auth routes; errors as ProblemDetails with a message.
        app.Use(async (c, next) =>
        {
            await gate.WaitAsync();
            try
            {
                var path = c.Request.Path.Value?.TrimEnd('/') ?? "";
                if (!path.Equals("/auth/login", StringComparison.OrdinalIgnoreCase) && !path.Equals("/auth/account/resetpassword", StringComparison.OrdinalIgnoreCase))
                {
                    var h = c.Request.Headers.Authorization.ToString();
                    var token = h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? h[7..].Trim() : "";
                    if (!st.Tokens.TryGetValue(token, out var t) || t.Exp < DateTime.UtcNow) { st.Tokens.Remove(token); c.Response.StatusCode = 401; return; }
                    c.Items["user"] = t.A;
                }
                await next(c);
            }
            catch (ApiError e)
            {
                await Results.Json(new { title = e.Status == 404 ? "Not Found" : "Bad Request", status = e.Status, message = e.Message },
                    statusCode: e.Status, contentType: "application/problem+json").ExecuteAsync(c);
            }
            finally { gate.Release(); }
        });

        List<Guid> Queue(HttpContext c) => st.Queue(User(c).Login);
        string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();

        // Auth
        app.MapPost("/auth/login", async (HttpContext c) =>
        {
            var l = await Body<LoginIn>(c) ?? throw Bad("Username and password required.");
            var acc = st.D.Accounts.FirstOrDefault(a => a.Login.Equals(l.Username?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (acc == null) return new SignIn(2);
            if (acc.Password != l.Password) return new SignIn(3);
            var token = NewToken();
            if (acc.MustChangePassword) { st.Resets[token] = acc.Login; return new SignIn(11, null, token); }
            st.Tokens[token] = (acc, DateTime.UtcNow + st.TokenLife);
            return new SignIn(1, token);
        });
        app.MapPost("/auth/account/resetpassword", async (HttpContext c) =>
        {
            var r = await Body<ResetIn>(c) ?? throw Bad("Login, token and new password required.");
            if (r.Token == null || !st.Resets.TryGetValue(r.Token, out var login) || !login.Equals(r.Login, StringComparison.OrdinalIgnoreCase))
                throw Bad("The password reset token is invalid or has been used.");
            if (string.IsNullOrEmpty(r.NewPassword)) throw Bad("Empty password not acceptable.");
            var acc = st.D.Accounts.First(a => a.Login == login);
            acc.Password = r.NewPassword;
            acc.MustChangePassword = false;
            foreach (var k in st.Resets.Where(kv => kv.Value == login).Select(kv => kv.Key).ToList()) st.Resets.Remove(k);
            return Results.Ok();
        });
        app.MapGet("/auth/account", (HttpContext c) =>
        {
            var a = User(c);
            return new
            {
                login = a.Login, firstName = a.FirstName, lastName = a.LastName, email = a.Email, photoUrl = (string?)null, activated = true,
                langKey = "en", resetDate = (string?)null, queueSize = Queue(c).Count, roles = a.Roles
            };
        });

        // Assets
        app.MapGet("/api/assets", (HttpContext c) =>
        {
            var q = Q(c);
            var div = G(q, "DivisionId"); var loc = G(q, "LocationId"); var inactive = B(q, "IncludeInactive") == true;
            var fields = new (string Key, Func<Asset, string?> Of)[]
            {
                ("SerialNumber", a => a.SerialNumber), ("TagNumber", a => a.TagNumber),
                ("legacyId", a => Str(a.AttributeValues.GetValueOrDefault("legacyId"))), ("RfidNumber", a => a.RfidNumber)
            };
            var r = st.D.Assets.Where(a => (div == null || a.DivisionId == div) && st.At(a, loc) && (inactive || a.IsActive)
                && fields.All(f => S(q, f.Key) is not { } p || Like(f.Of(a), p)));
            return Paged(r.OrderBy(a => a.SerialNumber), q).Select(st.Row).ToList();
        });
        app.MapGet("/api/assets/{id:guid}", (Guid id) => st.Details(st.Get(id)));
        app.MapGet("/api/assets/{id:guid}/state", (Guid id) => st.State(st.Get(id)));
        app.MapPost("/api/assets", async (HttpContext c) =>
        {
            var raw = await Raw(c);
            var key = User(c).Login + "\n" + raw;
            foreach (var old in st.Recent.Where(kv => kv.Value.At < DateTime.UtcNow.AddMinutes(-1)).Select(kv => kv.Key).ToList()) st.Recent.Remove(old);
            if (st.Recent.TryGetValue(key, out var hit)) return hit.R;
            var n = Parse<AssetIn>(raw) ?? throw Bad("Asset required.");
            if (n.DivisionId == null) throw Bad("Depot required.");
            if (!st.D.Divisions.Any(d => d.Id == n.DivisionId)) throw Bad("Unknown depot.");
            if (n.LocationId == null) throw Bad("Location required.");
            var loc = st.Loc(n.LocationId);
            if (loc == null || loc.DivisionId != n.DivisionId) throw Bad("Unknown location in this depot.");
            if (loc.Inactive) throw Bad($"Location {loc.Name} is inactive.");
            CheckAsset(n);
            var last = st.D.Assets.Select(a => int.TryParse(a.SerialNumber.AsSpan(3), out var x) ? x : 0).DefaultIfEmpty(0).Max();
            var asset = new Asset
            {
                Id = Guid.NewGuid(), SerialNumber = $"BCM{last + 1:D6}", DivisionId = loc.DivisionId, LocationId = loc.Id,
                CreatedOn = DateTime.Now, CreatedById = User(c).Login
            };
            Apply(asset, n);
            st.D.Assets.Add(asset);
            object result = new { id = asset.Id, serialNumber = asset.SerialNumber };
            st.Recent[key] = (DateTime.UtcNow, result);
            return result;
        });
        app.MapPut("/api/assets/{id:guid}", async (Guid id, HttpContext c) =>
        {
            var a = st.Get(id);
            var e = await Body<AssetIn>(c) ?? throw Bad("Asset required.");
            CheckAsset(e);
            Apply(a, e);
            a.ModifiedOn = DateTime.Now; a.ModifiedById = User(c).Login;
            return Results.Ok();
        });
        app.MapPut("/api/assets/{id:guid}/activate", (Guid id, HttpContext c) =>
        {
            var a = st.Get(id);
            if (st.Loc(a.LocationId) is not { Inactive: false })
            {
                var to = G(Q(c), "ToLocationId") is { } t ? st.Loc(t) ?? throw Bad("Unknown location.")
                    : throw Bad("The asset sits in an inactive location: give ToLocationId to move it.");
                if (to.Inactive) throw Bad($"Location {to.Name} is inactive.");
                st.Relocate(a, to, to.DivisionId == a.DivisionId ? "Move" : "Transfer");
            }
            a.IsActive = true; a.ModifiedOn = DateTime.Now; a.ModifiedById = User(c).Login;
            return Results.Ok();
        });
        app.MapPut("/api/assets/{id:guid}/deactivate", (Guid id, HttpContext c) =>
        {
            var a = st.Get(id);
            a.IsActive = false; a.ModifiedOn = DateTime.Now; a.ModifiedById = User(c).Login;
            return Results.Ok();
        });
        app.MapPost("/api/assets/{id:guid}/stop-regime", (Guid id, HttpContext c) =>
        {
            var a = st.Get(id);
            var t = G(Q(c), "EventTypeId") ?? throw Bad("EventTypeId required.");
            if (!st.Regimes(a).Any(e => e.EventTypeId == t)) throw Bad("That regime is not current on this asset.");
            a.Stopped.Add(t);
            return Results.Ok();
        });

        // Look-ups
        app.MapGet("/api/assignees", () => st.D.Assignees);
        app.MapGet("/api/assignees/{id:guid}", (Guid id) => One(st.D.Assignees, x => x.Id == id, "Assignee"));
        app.MapGet("/api/costcentres", () => st.D.CostCentres);
        app.MapGet("/api/divisions", () => st.D.Divisions);
        app.MapGet("/api/divisions/{id:guid}", (Guid id) => One(st.D.Divisions, x => x.Id == id, "Depot"));
        app.MapGet("/api/locations", (HttpContext c) =>
        {
            var q = Q(c);
            var div = G(q, "divisionId"); var parent = G(q, "parentId");
            return st.D.Locations.Where(l => !l.Inactive && l.ParentId == parent && (div == null || l.DivisionId == div)).Select(LocDto).ToList();
        });
        app.MapGet("/api/locations/{id:guid}", (Guid id) => LocDto(One(st.D.Locations, x => x.Id == id, "Location")));
        app.MapGet("/api/categories", (HttpContext c) => { var p = G(Q(c), "parentId"); return st.D.Categories.Where(x => x.ParentId == p).ToList(); });
        app.MapGet("/api/categories/{id:guid}", (Guid id) => One(st.D.Categories, x => x.Id == id, "Category"));
        app.MapGet("/api/attributes", (HttpContext c) =>
        {
            var cat = G(Q(c), "categoryId");
            if (cat != null && st.Cat(cat) == null) throw Bad("Unknown category.");
            var applies = st.Applies(cat);
            return st.D.Attributes.Where(x => x.CategoryId == null || cat != null && applies(x.CategoryId)).ToList();
        });
        app.MapGet("/api/eventtypes", () => st.D.EventTypes);
        app.MapGet("/api/eventtypes/{id:guid}", (Guid id, HttpContext c) =>
        {
            var t = One(st.D.EventTypes, x => x.Id == id, "Event type");
            var applies = st.Applies(G(Q(c), "categoryId"));
            return new
            {
                t.Id, t.FullName, t.IsPeriodic, t.Frequency, t.Interval, t.RecheckOnMove,
                Questions = t.Questions.Where(x => applies(x.CategoryId)).ToList(),
                Headers = t.Headers.Select(h => new { h.Id, h.Text, h.EventTypeId, h.DisplayOrder, h.ShowOnReport, Questions = h.Questions.Where(x => applies(x.CategoryId)).ToList() }).ToList()
            };
        });
        app.MapGet("/api/eventstatuses", () => st.D.EventStatuses);

        // Queue (per user)
        app.MapGet("/api/queue", (HttpContext c) => Queue(c).Select(st.Get).Select(st.QueueRow).ToList());
        app.MapPost("/api/queue/add", async (HttpContext c) =>
        {
            var q = Queue(c);
            var ids = await Body<List<Guid>>(c) ?? new();
            foreach (var id in ids.Where(i => st.Find(i) != null && !q.Contains(i)).Distinct()) q.Add(id);
            return ids.Where(i => st.Find(i) == null).Distinct().ToList();
        });
        app.MapPost("/api/queue/remove", async (HttpContext c) =>
        {
            var q = Queue(c);
            return (await Body<List<Guid>>(c) ?? new()).Distinct().Where(i => !q.Remove(i)).ToList();
        });
        app.MapPost("/api/queue/clear", (HttpContext c) => { var q = Queue(c); long n = q.Count; q.Clear(); return n; });

        // Events
        app.MapGet("/api/events", (HttpContext c) =>
        {
            var q = Q(c);
            var assetId = G(q, "AssetId"); var div = G(q, "AssetDivisionId") ?? G(q, "DivisionId");
            var loc = G(q, "AssetLocationId") ?? G(q, "LocationId"); var cat = G(q, "CategoryId");
            var overdue = B(q, "IsOverdue"); var from = D(q, "DueOn"); var to = D(q, "DueTo");
            bool? periodic = S(q, "Recurrence")?.ToLowerInvariant() switch
            {
                null => null, "periodic" or "0" => true, "adhoc" or "1" => false, _ => throw Bad("Recurrence must be Periodic or Adhoc.")
            };
            var due = periodic == true || overdue != null || from != null || to != null;
            var today = DateTime.Today;
            var r = (due ? st.D.Assets.Where(a => a.IsActive).SelectMany(st.Regimes).Where(e => e.DueOn != null)
                         : st.D.Events.Where(e => periodic == null || (st.Type(e.EventTypeId)?.IsPeriodic ?? false) == periodic))
                .Where(e => st.Find(e.AssetId) is { } a && (assetId == null || a.Id == assetId) && (div == null || a.DivisionId == div) && st.At(a, loc)
                    && (cat == null || st.Up(a.CategoryId).Any(x => x.Id == cat)))
                .Where(e => (overdue == null || (e.DueOn < today) == overdue) && (from == null || e.DueOn >= from.Value.Date) && (to == null || e.DueOn < to.Value.Date.AddDays(1)));
            r = due ? r.OrderBy(e => e.DueOn).ThenBy(e => e.Seq) : r.OrderByDescending(e => e.DoneOn ?? e.DueOn).ThenByDescending(e => e.Seq);
            return Paged(r, q).Select(st.EvDto).ToList();
        });
        app.MapPost("/api/events", async (HttpContext c) =>
        {
            var e = await Body<EvIn>(c) ?? throw Bad("Event required.");
            var a = st.Find(e.AssetId) ?? throw Bad(e.AssetId == null ? "Asset required." : "Unknown asset.");
            var t = st.Type(e.EventTypeId) ?? throw Bad(e.EventTypeId == null ? "Event type required." : "Unknown event type.");
            var s = st.D.EventStatuses.FirstOrDefault(x => x.Id == e.StatusId) ?? throw Bad(e.StatusId == null ? "Status required." : "Unknown status.");
            var answers = (e.QuestionAnswers ?? new()).Concat((e.Headers ?? new()).SelectMany(h => h.QuestionAnswers ?? new())).ToList();
            var applies = st.Applies(a.CategoryId);
            foreach (var qn in t.Questions.Concat(t.Headers.SelectMany(h => h.Questions)).Where(x => x.IsRequired == true && applies(x.CategoryId)))
                if (!answers.Any(x => string.Equals(x.QuestionName, qn.Name, StringComparison.OrdinalIgnoreCase) && Str(x.Answer) is { Length: > 0 }))
                    throw Bad($"{qn.Text} required.");
            var done = e.DoneOn ?? DateTime.Now;
            var ev = st.D.Events.FirstOrDefault(x => x.AssetId == a.Id && x.EventTypeId == t.Id && x.DoneOn == done)
                ?? st.AddEvent(new Ev
                {
                    AssetId = a.Id, EventTypeId = t.Id, DoneOn = done, DueOn = e.DueOn ?? NextDue(t, done), StatusId = s.Id, Result = e.Result ?? s.Result,
                    Notes = e.Notes, Answers = answers
                });
            a.Stopped.Remove(t.Id);
            return new { id = ev.Id };
        });
        foreach (var kind in new[] { "move", "transfer" })
        {
            var transfer = kind == "transfer";
            app.MapGet("/api/events/" + kind, (HttpContext c) =>
            {
                var id = G(Q(c), "assetIds");
                var assets = id != null ? new List<Asset> { st.Find(id) ?? throw Bad("Unknown asset.") } : Queue(c).Select(st.Get).ToList();
                return new
                {
                    locations = assets.Select(a => st.Loc(a.LocationId)).OfType<Location>().Distinct().Select(LocDto).ToList(),
                    events = assets.SelectMany(st.Regimes).Where(e => e.DueOn != null && st.Type(e.EventTypeId)!.RecheckOnMove).Select(st.EvDto).ToList()
                };
            });
            app.MapPost("/api/events/" + kind, async (HttpContext c) =>
            {
                var m = await Body<MoveIn>(c) ?? throw Bad("Motions required.");
                var assets = m.AssetIds == null ? Queue(c).Select(st.Get).ToList() : m.AssetIds.Select(i => st.Find(i) ?? throw Bad($"Unknown asset {i}.")).ToList();
                if (m.Motions is not { Count: > 0 }) throw Bad("Motions required.");
                var plan = m.Motions.Select(x =>
                {
                    var from = st.Loc(x.FromLocationId) ?? throw Bad("Unknown location to move from.");
                    var to = st.Loc(x.ToLocationId) ?? throw Bad("Unknown location to move to.");
                    var toDiv = transfer ? x.ToDivisionId : x.DivisionId;
                    if (toDiv != null && !st.D.Divisions.Any(d => d.Id == toDiv)) throw Bad("Unknown depot.");
                    if (!transfer && (to.DivisionId != from.DivisionId || (toDiv != null && toDiv != to.DivisionId))) throw Bad("Cannot move assets between depots.");
                    if (transfer && toDiv != null && toDiv != to.DivisionId) throw Bad($"Location {to.Name} is not in the target depot.");
                    if (to.Inactive) throw Bad($"Location {to.Name} is inactive.");
                    return (From: from.Id, To: to);
                }).ToList();
                var rechecks = (m.Rechecks ?? new()).Select(i => st.D.Events.FirstOrDefault(e => e.Id == i) ?? throw Bad($"Unknown event {i}.")).ToList();
                foreach (var a in assets)
                    if (plan.FirstOrDefault(p => p.From == a.LocationId).To is { } to && to.Id != a.LocationId)
                        st.Relocate(a, to, transfer ? "Transfer" : "Move");
                foreach (var e in rechecks) e.DueOn = DateTime.Today;
                return Results.Ok();
            });
        }

        // Documents of assets, events and categories (a category also shows its ancestors' documents)
        List<Doc> Docs(string kind, Guid id)
        {
            kind = kind.ToLowerInvariant();
            var owners = kind switch
            {
                "assets" => new List<Guid> { st.Get(id).Id },
                "events" => new List<Guid> { One(st.D.Events, e => e.Id == id, "Event").Id },
                "categories" => One(st.D.Categories, x => x.Id == id, "Category") is { } cat ? st.Up(cat.Id).Select(x => x.Id).ToList() : new(),
                _ => throw NotFound("Resource")
            };
            return st.D.Documents.Where(d => d.AttachedToEntityType == kind && owners.Contains(d.AttachedToId)).ToList();
        }
        app.MapGet("/api/{kind}/{id:guid}/documents", (string kind, Guid id) => Docs(kind, id));
        app.MapGet("/api/{kind}/{id:guid}/documents/{doc:guid}", (string kind, Guid id, Guid doc) => One(Docs(kind, id), d => d.Id == doc, "Document"));
        app.MapGet("/api/{kind}/{id:guid}/documents/{doc:guid}/download", (string kind, Guid id, Guid doc) =>
        {
            var d = One(Docs(kind, id), x => x.Id == doc, "Document");
            if (d.FileName == null) throw Bad("This document is a link, not a file.");
            var path = Path.Combine(st.FilesDir, Path.GetFileName(d.FileName));
            if (!File.Exists(path)) throw NotFound("File");
            if (!new FileExtensionContentTypeProvider().TryGetContentType(path, out var type)) type = "application/octet-stream";
            return Results.File(File.ReadAllBytes(path), type, d.FileName);
        });
        return app;

        // Checks the references an asset body makes and writes its editable fields.
        void CheckAsset(AssetIn n)
        {
            if (n.CategoryId == null) throw Bad("Category required.");
            if (st.Cat(n.CategoryId) == null) throw Bad("Unknown category.");
            if (n.AssigneeId != null && NameOf(st.D.Assignees, n.AssigneeId) == null) throw Bad("Unknown group.");
            if (n.CostCentreId != null && NameOf(st.D.CostCentres, n.CostCentreId) == null) throw Bad("Unknown cost centre.");
            if (n.ParentId != null && st.Find(n.ParentId) == null) throw Bad("Unknown parent asset.");
        }
        static void Apply(Asset a, AssetIn n)
        {
            a.TagNumber = n.TagNumber; a.RfidNumber = n.RfidNumber; a.Description = n.Description; a.Notes = n.Notes;
            a.FixedCostCentre = n.FixedCostCentre ?? a.FixedCostCentre; a.CostCentreId = n.CostCentreId; a.AssigneeId = n.AssigneeId;
            a.CategoryId = n.CategoryId; a.ParentId = n.ParentId; a.Tags = n.Tags ?? new();
            a.AttributeValues = (n.AttributeValues ?? new()).Where(kv => kv.Value?.Value is { ValueKind: not JsonValueKind.Null }).ToDictionary(kv => kv.Key, kv => kv.Value);
        }
    }

    record SignIn(int Result, string? AccessToken = null, string? ResetPasswordToken = null);

    static Account User(HttpContext c) => (Account)c.Items["user"]!;

    static T One<T>(IEnumerable<T> list, Func<T, bool> match, string what) where T : class => list.FirstOrDefault(match) ?? throw NotFound(what);

    static async Task<string> Raw(HttpContext c) { using var r = new StreamReader(c.Request.Body); return await r.ReadToEndAsync(); }

    static T? Parse<T>(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return default;
        try { return JsonSerializer.Deserialize<T>(s, Json); }
        catch (JsonException e) { throw Bad("Invalid JSON body: " + e.Message); }
    }

    static async Task<T?> Body<T>(HttpContext c) => Parse<T>(await Raw(c));

    static string? Str(Val? v) => v?.Value is { } e ? e.ValueKind switch { JsonValueKind.String => e.GetString(), JsonValueKind.Null => null, _ => e.GetRawText() } : null;

    // SQL LIKE: % any run, _ one character; case-insensitive, whole value.
    static bool Like(string? value, string pattern) => value != null &&
        Regex.IsMatch(value, "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    // The query as sent: keys case-insensitive, values not URL-encoded by the client (a raw '+' stays a '+').
    static Dictionary<string, string> Q(HttpContext c)
    {
        var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var part in (c.Request.QueryString.Value ?? "").TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var i = part.IndexOf('=');
            d[Uri.UnescapeDataString(i < 0 ? part : part[..i])] = i < 0 ? "" : Uri.UnescapeDataString(part[(i + 1)..]);
        }
        return d;
    }

    static string? S(Dictionary<string, string> q, string k) => q.TryGetValue(k, out var v) && v.Trim().Length > 0 ? v.Trim() : null;
    static Guid? G(Dictionary<string, string> q, string k) => S(q, k) is { } v ? Guid.TryParse(v, out var g) ? g : throw Bad($"{k} is not a valid id.") : null;
    static bool? B(Dictionary<string, string> q, string k) => S(q, k) is { } v ? bool.TryParse(v, out var x) ? x : throw Bad($"{k} must be True or False.") : null;
    static int? I(Dictionary<string, string> q, string k) => S(q, k) is { } v ? int.TryParse(v, out var x) ? x : throw Bad($"{k} must be a number.") : null;

    static readonly string[] DayFirst = ["d/M/yyyy H:mm:ss", "d.M.yyyy H:mm:ss", "d-M-yyyy H:mm:ss", "d/M/yyyy", "d.M.yyyy", "d-M-yyyy"];

    // Dates come in the client's current culture: dotted ones are day-first; else try ours, the invariant one, then day-first forms.
    static DateTime? D(Dictionary<string, string> q, string k)
    {
        if (S(q, k) is not { } v) return null;
        var ws = DateTimeStyles.AllowWhiteSpaces;
        if (v.Contains('.') && DateTime.TryParseExact(v, DayFirst, CultureInfo.InvariantCulture, ws, out var d)
            || DateTime.TryParse(v, CultureInfo.CurrentCulture, ws, out d) || DateTime.TryParse(v, CultureInfo.InvariantCulture, ws, out d)
            || DateTime.TryParseExact(v, DayFirst, CultureInfo.InvariantCulture, ws, out d)) return d;
        throw Bad($"{k} is not a date.");
    }

    static IEnumerable<T> Paged<T>(IEnumerable<T> r, Dictionary<string, string> q)
    {
        if (I(q, "Page") is not int page) return r;
        var size = Math.Max(I(q, "Size") ?? 15, 1);
        return r.Skip((Math.Max(page, 1) - 1) * size).Take(size);
    }
}
