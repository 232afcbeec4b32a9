// Stand-in for the Meltabex back end: its own small models and the in-memory store seeded from seed.json.
using System.Text.Json;

namespace Meltabex.Api;

public class Account { public string Login = "", Password = "", FirstName = "", LastName = "", Email = ""; public List<string> Roles = new(); public bool MustChangePassword; }
public class Named { public Guid Id; public string Name = ""; }
public class Location { public Guid Id; public string Name = ""; public Guid? ParentId; public Guid DivisionId; public bool Inactive; }
public class Category { public Guid Id; public string Name = ""; public Guid? ParentId; public int Type; }
public class Attr { public string Name = "", Text = ""; public int InputControl, DataType; public bool? IsRequired; public string? DefaultValue; public List<string>? ChoiceValues; public Guid? CategoryId; }
public class Question : Attr { public Guid Id; public int? DisplayOrder; }
public class Header { public Guid Id; public string Text = ""; public Guid EventTypeId; public int? DisplayOrder; public bool? ShowOnReport; public List<Question> Questions = new(); }
public class EventType { public Guid Id; public string FullName = ""; public bool IsPeriodic; public int? Frequency, Interval; public bool RecheckOnMove; public List<Question> Questions = new(); public List<Header> Headers = new(); }
public class Status { public Guid Id; public string Name = ""; public int Result; }
public class Val { public int Type; public JsonElement? Value; }
public class Doc { public Guid Id, AttachedToId; public string AttachedToEntityType = "", Name = ""; public string? FileName, Url; }

public class Asset
{
    public Guid Id, DivisionId;
    public string SerialNumber = "";
    public string? TagNumber, RfidNumber, Description, Notes, CreatedById, ModifiedById;
    public List<string> Tags = new();
    public Guid? LocationId, CategoryId, AssigneeId, CostCentreId, ParentId;
    public bool FixedCostCentre, IsActive = true;
    public DateTime CreatedOn;
    public DateTime? ModifiedOn;
    public Dictionary<string, Val> AttributeValues = new();
    public HashSet<Guid> Stopped = new();
}

// An event; Done/Due are seed-only day offsets from today. Kind names a system event (Move, Transfer) that has no type.
public class Ev
{
    public Guid Id, AssetId;
    public Guid? EventTypeId, StatusId;
    public string? Kind, Notes, ToLocationName;
    public DateTime? DoneOn, DueOn;
    public int? Result, Done, Due;
    public long Seq;
    public List<QA>? Answers;
}

// Request bodies (the client writes PascalCase; reading is case-insensitive).
public class LoginIn { public string? Username, Password; }
public class ResetIn { public string? Login, Token, NewPassword; }
public class AssetIn
{
    public Guid? DivisionId, LocationId, CategoryId, AssigneeId, CostCentreId, ParentId;
    public string? TagNumber, RfidNumber, Description, Notes;
    public bool? FixedCostCentre;
    public List<string>? Tags;
    public Dictionary<string, Val>? AttributeValues;
}
public class QA { public string? QuestionName, QuestionText, Notes; public Val? Answer; }
public class HeaderIn { public Guid? Id; public string? Text; public List<QA>? QuestionAnswers; }
public class EvIn { public Guid? AssetId, EventTypeId, StatusId; public DateTime? DoneOn, DueOn; public int? Result; public string? Notes; public List<QA>? QuestionAnswers; public List<HeaderIn>? Headers; }
public class Motion { public Guid? DivisionId, FromDivisionId, ToDivisionId, FromLocationId, ToLocationId; }
public class MoveIn { public List<Guid>? AssetIds, Rechecks; public List<Motion>? Motions; }

public class Seed
{
    public List<Account> Accounts = new();
    public List<Named> Divisions = new(), CostCentres = new(), Assignees = new();
    public List<Location> Locations = new();
    public List<Category> Categories = new();
    public List<Attr> Attributes = new();
    public List<EventType> EventTypes = new();
    public List<Status> EventStatuses = new();
    public List<Asset> Assets = new();
    public List<Ev> Events = new();
    public List<Doc> Documents = new();
}

public class ApiError(int status, string message) : Exception(message) { public int Status = status; }

public class Store
{
    public readonly Seed D;
    public readonly string FilesDir;
    public readonly TimeSpan TokenLife;
    public readonly Dictionary<string, (Account A, DateTime Exp)> Tokens = new();
    public readonly Dictionary<string, string> Resets = new();
    public readonly Dictionary<string, (DateTime At, object R)> Recent = new();
    readonly Dictionary<string, List<Guid>> queues = new(StringComparer.OrdinalIgnoreCase);
    long seq;

    public Store(Seed d, string filesDir, TimeSpan tokenLife)
    {
        D = d; FilesDir = filesDir; TokenLife = tokenLife;
        var today = DateTime.Today;
        foreach (var a in d.Assets)
        {
            if (a.DivisionId == Guid.Empty) a.DivisionId = Loc(a.LocationId)?.DivisionId ?? Guid.Empty;
            if (a.CreatedOn == default) a.CreatedOn = today.AddDays(-800);
        }
        foreach (var t in d.EventTypes) foreach (var h in t.Headers) h.EventTypeId = t.Id;
        foreach (var e in d.Events)
        {
            e.Seq = ++seq;
            e.DoneOn ??= e.Done is int x ? today.AddDays(x) : null;
            e.DueOn ??= e.Due is int y ? today.AddDays(y) : null;
            e.Result ??= d.EventStatuses.FirstOrDefault(s => s.Id == e.StatusId)?.Result;
        }
    }

    public static ApiError Bad(string m) => new(400, m);
    public static ApiError NotFound(string what) => new(404, what + " not found.");

    public List<Guid> Queue(string login) => queues.TryGetValue(login, out var q) ? q : queues[login] = new();
    public Asset? Find(Guid? id) => D.Assets.FirstOrDefault(a => a.Id == id);
    public Asset Get(Guid id) => Find(id) ?? throw NotFound("Asset");
    public Location? Loc(Guid? id) => D.Locations.FirstOrDefault(l => l.Id == id);
    public Category? Cat(Guid? id) => D.Categories.FirstOrDefault(c => c.Id == id);
    public EventType? Type(Guid? id) => D.EventTypes.FirstOrDefault(t => t.Id == id);
    public static string? NameOf(List<Named> l, Guid? id) => l.FirstOrDefault(x => x.Id == id)?.Name;

    // The category and its ancestors, nearest first.
    public List<Category> Up(Guid? id)
    {
        var r = new List<Category>();
        for (var c = Cat(id); c != null && r.Count < 10; c = Cat(c.ParentId)) r.Add(c);
        return r;
    }

    // Keeps what applies to a category: global items (no category) plus those of the category and its ancestors; all when no category.
    public Func<Guid?, bool> Applies(Guid? category)
    {
        if (category == null) return _ => true;
        var ids = Up(category).Select(c => (Guid?)c.Id).Append(null).ToHashSet();
        return ids.Contains;
    }

    public string? CatPath(Guid? id) { var up = Up(id); return up.Count == 0 ? null : string.Join("\n", up.Select(c => c.Name).Reverse()); }
    public string? LocName(Guid? id) { var l = Loc(id); var p = Loc(l?.ParentId); return l == null ? null : p == null ? l.Name : $"{p.Name} / {l.Name}"; }
    public bool At(Asset a, Guid? loc) => loc == null || a.LocationId == loc || Loc(a.LocationId)?.ParentId == loc;

    // The latest event of each regime (periodic type) the asset is on, unless that regime was stopped.
    public IEnumerable<Ev> Regimes(Asset a) => D.Events
        .Where(e => e.AssetId == a.Id && e.EventTypeId is Guid t && Type(t)?.IsPeriodic == true && !a.Stopped.Contains(t))
        .GroupBy(e => e.EventTypeId).Select(g => g.MaxBy(e => e.Seq)!);

    public (bool AtRisk, bool Overdue, List<DateTime> DueOns) Risk(Asset a)
    {
        var regimes = Regimes(a).ToList();
        var dues = regimes.Where(e => e.DueOn != null).Select(e => e.DueOn!.Value).OrderBy(d => d).ToList();
        var overdue = dues.Any(d => d < DateTime.Today);
        return (overdue || regimes.Any(e => e.Result == 2), overdue, dues);
    }

    public Ev AddEvent(Ev e) { e.Id = Guid.NewGuid(); e.Seq = ++seq; D.Events.Add(e); return e; }

    public void Relocate(Asset a, Location to, string kind)
    {
        AddEvent(new Ev { AssetId = a.Id, Kind = kind, DoneOn = DateTime.Now, ToLocationName = LocName(to.Id), Notes = $"From {LocName(a.LocationId)}" });
        a.LocationId = to.Id; a.DivisionId = to.DivisionId;
    }

    public static DateTime? NextDue(EventType t, DateTime done) => !t.IsPeriodic || t.Interval is not int i ? null : t.Frequency switch
    {
        0 => done.AddHours(i), 1 => done.AddDays(i), 2 => done.AddDays(7 * i), 3 => done.AddMonths(i),
        4 => done.AddMonths(3 * i), 5 => done.AddMonths(6 * i), 6 => done.AddYears(i), _ => null
    };

    public static object LocDto(Location l) => new { l.Id, l.Name, l.ParentId, l.DivisionId };

    public object EvDto(Ev e)
    {
        var a = Find(e.AssetId);
        var s = D.EventStatuses.FirstOrDefault(x => x.Id == e.StatusId);
        return new
        {
            e.Id, e.AssetId, AssetSerialNumber = a?.SerialNumber, e.EventTypeId, EventTypeName = Type(e.EventTypeId)?.FullName ?? e.Kind,
            LocationName = LocName(a?.LocationId), e.DoneOn, e.DueOn, e.StatusId, StatusName = s?.Name, e.Result, e.Notes, e.ToLocationName
        };
    }

    public Dictionary<string, object?> Row(Asset a) => new()
    {
        ["id"] = a.Id, ["serialNumber"] = a.SerialNumber, ["tagNumber"] = a.TagNumber, ["divisionId"] = a.DivisionId, ["locationId"] = a.LocationId,
        ["photoUrl"] = null, ["assigneeId"] = a.AssigneeId, ["assigneeName"] = NameOf(D.Assignees, a.AssigneeId), ["categoryId"] = a.CategoryId,
        ["categoryName"] = CatPath(a.CategoryId), ["description"] = a.Description, ["locationName"] = LocName(a.LocationId),
        ["divisionName"] = NameOf(D.Divisions, a.DivisionId), ["costCentreId"] = a.CostCentreId, ["costCentreName"] = NameOf(D.CostCentres, a.CostCentreId),
        ["notes"] = a.Notes, ["parentId"] = a.ParentId, ["tags"] = a.Tags, ["rfidNumber"] = a.RfidNumber, ["modifiedOn"] = a.ModifiedOn,
        ["modifiedById"] = a.ModifiedById, ["isActive"] = a.IsActive, ["createdOn"] = a.CreatedOn, ["createdById"] = a.CreatedById,
        ["attributeValues"] = a.AttributeValues,
    };

    public object Details(Asset a)
    {
        var r = Row(a);
        var (risk, overdue, dues) = Risk(a);
        r["attributeValues"] = a.AttributeValues.ToDictionary(kv => kv.Key, kv => new { value = kv.Value });
        r["fixedCostCentre"] = a.FixedCostCentre;
        r["BCM"] = a.SerialNumber;
        r["productGroup"] = Up(a.CategoryId).LastOrDefault()?.Name;
        r["locationInUse"] = Loc(a.LocationId) is { Inactive: false };
        r["atRisk"] = risk;
        r["overdue"] = overdue;
        r["dueOns"] = dues;
        r["overdues"] = dues.Select(d => d < DateTime.Today).ToList();
        return r;
    }

    public object State(Asset a)
    {
        var (risk, overdue, _) = Risk(a);
        return new
        {
            a.Id, a.SerialNumber, a.TagNumber, a.RfidNumber, PhotoUrl = (string?)null, a.CategoryId, CategoryName = CatPath(a.CategoryId),
            a.DivisionId, DivisionName = NameOf(D.Divisions, a.DivisionId), a.Description, a.AttributeValues, a.LocationId,
            LocationName = LocName(a.LocationId), LocationInUse = Loc(a.LocationId) is { Inactive: false }, a.Notes, a.CostCentreId,
            CostCentreName = NameOf(D.CostCentres, a.CostCentreId), a.FixedCostCentre, a.IsActive,
            States = Regimes(a).Select(e => new { TypeId = e.EventTypeId, TypeName = Type(e.EventTypeId)!.FullName, e.DueOn }).ToList(),
            AtRisk = risk, Overdue = overdue
        };
    }

    public object QueueRow(Asset a) => new
    {
        a.Id, a.SerialNumber, a.TagNumber, a.DivisionId, a.LocationId, a.CategoryId, CategoryName = CatPath(a.CategoryId), a.Description,
        LocationName = LocName(a.LocationId), DivisionName = NameOf(D.Divisions, a.DivisionId), a.AttributeValues, a.RfidNumber, a.IsActive, a.CreatedOn
    };
}
