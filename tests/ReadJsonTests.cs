/*
 * Feeds level JSON to ReadJson.ReadDataJson and checks what it leaves in Contance's static fields.
 * Read wraps one level object in the data.level array and reads index 0, the index
 * GamePlayController uses for level 1. The Level text covers the top sections and layers 2, 4, 8,
 * 10, 12, 16, 18 and 19, so a following read of {} shows which fields a new read clears.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReadJsonTests
{
    /// <summary>
    /// Cell keys are "col_row", e.g. "1_2" is column 1, row 2. Layer 18 holds a full spawner, a
    /// spawner whose data has only a name and colours, and a portal_in.
    /// </summary>
    const string Level = """
        {"spawn_table":[{"type":"regular","percent":50},{"type":"bomb","percent":1.5,"data":3}],
         "forced_spawn_queue":[{"type":"regular","color":"red"}],
         "bossScripts":[{"quantity":1},{"quantity":2,"type":"drop"}],
         "colors":{"red":1},"goals":[{"type":"score"}],
         "layers":{
          "2":{"1_2":{"type":"conveyor","data":"left"}},
          "4":{"0_1":{"type":"popsicle","data":"a"},"0_2":{"type":"popsicle","data":"b"}},
          "8":{"3_4":{"type":"ice","data":1}},
          "10":{"1_1":{"type":"cracker","data":2},"2_1":{"type":"cracker","data":3}},
          "12":{"4_0":{"type":"honey","data":1,"color":"red"}},
          "16":{"5_6":{}},
          "19":{"2_3":{"color":"blue"}},
          "18":{"0_0":{"type":"spawner","data":{"forced_spawn_queue":[{"type":"regular","color":"blue"}],"spawn_table":[{"type":"regular","percent":100}],"colors":{"green":2}}},
                "1_0":{"type":"spawner","data":{"name":"empty","colors":{"green":2}}},
                "2_0":{"type":"portal_in","data":7}}}}
        """;

    static void Read(string level)
    {
        new ReadJson().ReadDataJson("{\"data\":{\"level\":[" + level + "]}}", 0);
    }

    [Fact]
    public void ReadsLevelOneOfTheLevelFile()
    {
        // levels.json has to sit beside the test assembly, since the path starts at
        // AppContext.BaseDirectory.
        new ReadJson().ReadDataJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.json")), 0);

        Assert.Equal("Level 1", Contance.TITLE);
        Assert.Equal(5, Contance.width);
        Assert.Equal(5, Contance.height);
        Assert.Equal(20, Contance.LIMIT);
        Assert.Equal(new[] { 100, 200, 300 }, Contance.SCORES);
        Assert.Equal(new[] { "red", "blue", "green" }, Contance.LIST_COLOR.Select(c => c.color));
        Assert.Equal(5, Contance.LIST_OBJECT.Count);
        // Entry 4 of the objects section is a box at column 4, row 1 with data 2.
        P_Object box = Contance.LIST_OBJECT[4];
        Assert.Equal((4, 1, "box", 2), (box.col_Object, box.row_Object, box.type_Object, box.data_Object));
        P_Goal_Object goal = Assert.Single(Contance.LIST_GOAL_OBJECT);
        Assert.Equal(("collect", "regular", "red", 10), (goal.type_Goal_Object, goal.object_type_Goal_Object, goal.color_Goal_Object, goal.value_Goal_Object));
    }

    [Fact]
    public void ReadsTheLayers()
    {
        Read(Level);

        P_Conveyor conveyor = Assert.Single(Contance.LIST_OBJECT_CONVEYOR);
        Assert.Equal((1, 2, "conveyor", "left"), (conveyor.column_Conveyor, conveyor.row_Conveyor, conveyor.type_Conveyor, conveyor.data_Conveyor));
        Assert.Equal(new[] { "a", "b" }, Contance.LIST_POPSICLE.Select(p => p.data_Popsicle));
        // This equals the count of layer 4 cells, two here.
        Assert.Equal(2, Contance.popsiclesToCollect);
        Assert.Equal(4, Assert.Single(Contance.LIST_OBJECT_ICE).row_Object);
        Assert.Equal(2, Contance.LIST_OBJECT_CRACKER.Count);
        // CRACK is the sum of the crackers' data, 2 + 3 = 5.
        Assert.Equal(5, Contance.CRACK);
        Assert.Equal("red", Assert.Single(Contance.LIST_OBJECT_HONEY).color_Object);
        Index blocker = Assert.Single(Contance.LIST_INDEX_BLOCKER);
        // An empty cell object in layer 16 still gives a blocker, taken from its key "5_6".
        Assert.Equal((5, 6), (blocker.col, blocker.row));
        Assert.Equal("blue", Assert.Single(Contance.LIST_OBJECT_GRID_COLOR).color_Color_Grid);
    }

    [Fact]
    public void ReadsSpawnTablesSpawnersAndPortals()
    {
        Read(Level);

        // The first entry has no "data", and an empty node reads as 0, so Data is 0. The second
        // reads 3.
        Assert.Equal(new[] { 0, 3 }, Contance.LIST_SPAWNTABLE.Select(s => s.Data));
        // Percent is read as a float, so 1.5 keeps its fraction.
        Assert.Equal(1.5f, Contance.LIST_SPAWNTABLE[1].Value_SpawnTable);
        Assert.Equal("red", Assert.Single(Contance.LIST_FORCEDSPAWNQUEUE).Value_ForcedSpawnQueue);
        // With two bossScripts entries, the values left are those of the last one: quantity 2,
        // type drop.
        Assert.Equal((2, "drop"), (Contance.bossScripts.quantity_B, Contance.bossScripts.type_B));
        // Only the two spawners go here; the portal_in cell goes to LIST_PORTAL_INFO_18.
        Assert.Equal(2, Contance.LIST_OBJECT_18.Count);
        P_Object_18 spawner = Contance.LIST_OBJECT_18[0];
        Assert.Equal("blue", Assert.Single(spawner.listForcedSpawn).Value_ForcedSpawnQueue);
        Assert.Equal(100f, Assert.Single(spawner.listSpawnTable).Value_SpawnTable);
        Assert.Equal(2f, Assert.Single(spawner.listColor).value);
        P_Object_18 empty = Contance.LIST_OBJECT_18[1];
        Assert.Equal((1, 0), (empty.column, empty.row));
        // The 1_0 spawner has colours but no spawn lists, and the test expects all three of its
        // lists to stay null.
        Assert.Null(empty.listColor);
        Assert.Null(empty.listSpawnTable);
        Assert.Null(empty.listForcedSpawn);
        P_Portal portal = Assert.Single(Contance.LIST_PORTAL_INFO_18);
        Assert.Equal((2, 0, "portal_in", 7), (portal.column, portal.row, portal.type, portal.data));
    }

    [Fact]
    public void ASecondReadKeepsNothingFromTheFirst()
    {
        Read(Level);
        Contance.SCORE = 50;
        // These thresholds are set only to show that a later read leaves SCORES alone.
        Contance.SCORES = new[] { 1, 2, 3 };

        // A level with no sections at all shows what a new read clears. LIST_POPSICLE is not among
        // ResetData's lists, yet it is asserted empty too.
        Read("{}");

        Assert.Empty(Contance.LIST_SPAWNTABLE);
        Assert.Empty(Contance.LIST_FORCEDSPAWNQUEUE);
        Assert.Empty(Contance.LIST_COLOR);
        Assert.Empty(Contance.LIST_GOAL_OBJECT);
        Assert.Empty(Contance.LIST_INDEX_BLOCKER);
        Assert.Empty(Contance.LIST_OBJECT_18);
        Assert.Empty(Contance.LIST_PORTAL_INFO_18);
        Assert.Empty(Contance.LIST_POPSICLE);
        Assert.Equal(new P_BossScripts(), Contance.bossScripts);
        Assert.Equal((0, 0, 0), (Contance.popsiclesToCollect, Contance.CRACK, Contance.SCORE));
        // Neither ResetData nor a level without scores touches SCORES, so the old thresholds
        // remain.
        Assert.Equal(new[] { 1, 2, 3 }, Contance.SCORES);
    }
}
