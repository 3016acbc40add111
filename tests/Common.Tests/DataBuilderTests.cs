using Xunit;

public class DataBuilderTests
{
    /// <summary>
    /// Every test shares one builder, and each call uses its own stream.
    /// </summary>
    private static readonly DataBuilder builder = new DataBuilder();

    private static byte[] Save(object value)
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            builder.Serialize(stream, value);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// A null into makes a new T. A non-null into is filled and returned as the same instance, with
    /// arrays extended rather than replaced.
    /// </summary>
    private static T Load<T>(byte[] bytes, T into) where T : class
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes))
        {
            return (T)builder.Deserialize(stream, into, typeof(T));
        }
    }

    private static Data.Level MakeLevel(int id, int size)
    {
        Data.Level level = new Data.Level { id = id, packid = 7, displayName = "level " + id, totaltime = 30 * id, key = "L" + id };
        // cellSizey is size + 1, and every ball and piece value differs, so a swapped or misread
        // field fails the comparison. The -4 checks that a negative value round-trips.
        level.stageinfo = new Data.TileInfo { cellSizex = size, cellSizey = size + 1, key = "T" + id };
        level.stageinfo.balls = new Data.ballInfo[] { new Data.ballInfo { x = 1, y = 2, type = 3 }, new Data.ballInfo { x = -4, y = 5, type = 6 } };
        level.stageinfo.pieces = new Data.pieceInfo[] { new Data.pieceInfo { x = 7, y = 8, type = 9 } };
        level.stagesolve = new Data.solveInfo { solve = new string[] { "a" + id, "b" + id } };
        return level;
    }

    private static Data.Root MakeRoot()
    {
        Data.Root root = new Data.Root();
        root.gameData = new Data.GameData { dataString = "save", dataInt = 300, key = "G" };
        root.PackageTables = new Data.Package[]
        {
            new Data.Package { id = "p1", name = "one", displayName = "One", infos = new Data.Level[] { MakeLevel(1, 3), MakeLevel(2, 4) }, key = "P1" },
            new Data.Package { id = "p2", name = "two", displayName = "Two", infos = new Data.Level[] { MakeLevel(3, 5) }, key = "P2" }
        };
        root.TutorialTables = new Data.Package[] { new Data.Package { id = "t1", name = "tut", displayName = "Tut", infos = new Data.Level[] { MakeLevel(4, 2) }, key = "T" } };
        return root;
    }

    private static void AssertEqualPackages(Data.Package[] expected, Data.Package[] actual)
    {
        Assert.Equal(expected.Length, actual.Length);
        for (int p = 0; p < expected.Length; p++)
        {
            Assert.Equal(new[] { expected[p].id, expected[p].name, expected[p].displayName, expected[p].key }, new[] { actual[p].id, actual[p].name, actual[p].displayName, actual[p].key });
            Assert.Equal(expected[p].infos.Length, actual[p].infos.Length);
            for (int l = 0; l < expected[p].infos.Length; l++)
            {
                Data.Level e = expected[p].infos[l], a = actual[p].infos[l];
                Assert.Equal(new[] { e.id, e.packid, e.totaltime, e.stageinfo.cellSizex, e.stageinfo.cellSizey }, new[] { a.id, a.packid, a.totaltime, a.stageinfo.cellSizex, a.stageinfo.cellSizey });
                Assert.Equal(new[] { e.displayName, e.key, e.stageinfo.key }, new[] { a.displayName, a.key, a.stageinfo.key });
                // ValueTuples compare by value, while ballInfo and pieceInfo objects have no
                // Equals override.
                Assert.Equal(System.Array.ConvertAll(e.stageinfo.balls, b => (b.x, b.y, b.type)), System.Array.ConvertAll(a.stageinfo.balls, b => (b.x, b.y, b.type)));
                Assert.Equal(System.Array.ConvertAll(e.stageinfo.pieces, b => (b.x, b.y, b.type)), System.Array.ConvertAll(a.stageinfo.pieces, b => (b.x, b.y, b.type)));
                Assert.Equal(e.stagesolve.solve, a.stagesolve.solve);
            }
        }
    }

    [Fact]
    public void SavesAndLoadsAWholeRoot()
    {
        Data.Root root = MakeRoot();

        Data.Root read = Load<Data.Root>(Save(root), null);

        Assert.Equal(new object[] { "save", 300, "G" }, new object[] { read.gameData.dataString, read.gameData.dataInt, read.gameData.key });
        AssertEqualPackages(root.PackageTables, read.PackageTables);
        AssertEqualPackages(root.TutorialTables, read.TutorialTables);
    }

    [Fact]
    public void WritesTheProtobufEncoding()
    {
        Data.Root root = new Data.Root();
        root.gameData = new Data.GameData { dataInt = 5, key = "k" };
        Data.Level level = new Data.Level { id = 1, stageinfo = new Data.TileInfo { balls = new Data.ballInfo[] { new Data.ballInfo { x = 2 } } }, stagesolve = new Data.solveInfo { solve = new string[] { "s" } } };
        root.TutorialTables = new Data.Package[] { new Data.Package { id = "p", infos = new Data.Level[] { level } } };

        // Only set fields appear here. The null dataString, PackageTables and name, and the zero
        // ints such as packid and y, write nothing, so the bytes hold just the fields the comments
        // list.
        byte[] expected =
        {
            0x0A, 0x06, 0x10, 0x05, 0xA2, 0x06, 0x01, (byte)'k',              // 1 gameData { 2 dataInt, 100 key }
            0x1A, 0x12, 0x0A, 0x01, (byte)'p',                                // 3 TutorialTables { 1 id
            0x22, 0x0D, 0x08, 0x01,                                           //   4 infos { 1 id
            0x3A, 0x04, 0x1A, 0x02, 0x08, 0x02,                               //     7 stageinfo { 3 balls { 1 x } }
            0x42, 0x03, 0x0A, 0x01, (byte)'s'                                 //     8 stagesolve { 1 solve } } }
        };
        Assert.Equal(expected, Save(root));
        Assert.Equal(new byte[] { 0x08, 0x01, 0x10, 0x02, 0x18, 0x03 }, Save(new Data.pieceInfo { x = 1, y = 2, type = 3 }));
    }

    [Fact]
    public void SkipsWhatIsNotThere()
    {
        Data.Level empty = new Data.Level { id = 0, displayName = null, stageinfo = null };
        // Zero and null fields write nothing. An all-default Level is therefore zero bytes long,
        // and so is a Root whose only array holds just null.
        Assert.Empty(Save(empty));
        Assert.Empty(Save(new Data.Root { gameData = null, PackageTables = new Data.Package[] { null } }));

        Data.Package package = new Data.Package { infos = new Data.Level[] { null, new Data.Level { id = 9 }, null } };
        // Null array entries are dropped on save, so three entries read back as the single
        // non-null level.
        Assert.Equal(9, Assert.Single(Load<Data.Package>(Save(package), null).infos).id);

        // field 5 (varint) and field 6 (string) are not Level's: skipped, field 1 still read
        Data.Level read = Load<Data.Level>(new byte[] { 0x28, 0x07, 0x32, 0x01, 0x78, 0x08, 0x03 }, null);
        Assert.Equal(3, read.id);
        Assert.Null(read.displayName);
    }

    [Fact]
    public void LoadsIntoAnExistingObject()
    {
        Data.Root existing = new Data.Root { PackageTables = new Data.Package[] { new Data.Package { id = "old" } } };
        Data.Root saved = new Data.Root { gameData = new Data.GameData { dataInt = 1 }, PackageTables = new Data.Package[] { new Data.Package { id = "new" } } };

        // The saved PackageTables is appended to the existing one, and gameData is set because
        // existing had none.
        Data.Root read = Load(Save(saved), existing);

        Assert.Same(existing, read);
        Assert.Equal(new[] { "old", "new" }, System.Array.ConvertAll(read.PackageTables, p => p.id));
        Assert.Equal(1, read.gameData.dataInt);
    }

    private class SpecialLevel : Data.Level
    {
    }

    [Fact]
    public void RefusesASubtype()
    {
        Data.Root root = new Data.Root { PackageTables = new Data.Package[] { new Data.Package { infos = new Data.Level[] { new SpecialLevel() } } } };

        // A Level subclass inside infos makes the save throw instead of being written as a plain
        // Level.
        System.InvalidOperationException error = Assert.Throws<System.InvalidOperationException>(() => Save(root));
        Assert.Contains("Unexpected sub-type", error.Message);
    }
}
