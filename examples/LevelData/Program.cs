/// <summary>
/// Builds a small Root in memory with one game entry, one regular package of two levels and one
/// tutorial package of one level. It writes that Root to a file through DataBuilder, then reads the
/// same file back with the same builder and prints one line per package and per level. MakeLevel
/// gives each level a square grid, two balls on opposite corners, one piece and three solve steps,
/// and Print walks packages and then their levels. The file path is the first argument, or
/// levels.bytes when none is given.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : "levels.bytes";
        Data.Root root = new Data.Root();
        root.gameData = new Data.GameData { dataString = "sample", dataInt = 1, key = "game" };
        root.PackageTables = new Data.Package[] { new Data.Package { id = "p1", name = "first", displayName = "First Package", infos = new Data.Level[] { MakeLevel(1, "Start", 60, 3), MakeLevel(2, "Corner", 90, 4) } } };
        root.TutorialTables = new Data.Package[] { new Data.Package { id = "t1", name = "tutorial", displayName = "Tutorial", infos = new Data.Level[] { MakeLevel(1, "Learn", 0, 2) } } };

        DataBuilder builder = new DataBuilder();
        using (System.IO.FileStream file = System.IO.File.Create(path))
        {
            builder.Serialize(file, root);
        }
        // The size is read after the using block has disposed the stream, so every written byte
        // has been flushed to disk.
        System.Console.WriteLine("saved " + path + " (" + new System.IO.FileInfo(path).Length + " bytes)");

        Data.Root read;
        using (System.IO.FileStream file = System.IO.File.OpenRead(path))
        {
            // The result is cast to Data.Root, and the cast throws if the builder returns any
            // other type.
            read = (Data.Root)builder.Deserialize(file, null, typeof(Data.Root));
        }
        System.Console.WriteLine("game: " + read.gameData.dataString + " " + read.gameData.dataInt);
        Print("package", read.PackageTables);
        Print("tutorial", read.TutorialTables);
    }

    private static Data.Level MakeLevel(int id, string name, int time, int size)
    {
        // packid is 1 for every level, tutorial ones included, and key is "level" plus the id, for
        // example "level2".
        Data.Level level = new Data.Level { id = id, packid = 1, displayName = name, totaltime = time, key = "level" + id };
        level.stageinfo = new Data.TileInfo { cellSizex = size, cellSizey = size };
        // The second ball sits in the far corner, so a size of 3 puts it at (2,2).
        level.stageinfo.balls = new Data.ballInfo[] { new Data.ballInfo { x = 0, y = 0, type = 1 }, new Data.ballInfo { x = size - 1, y = size - 1, type = 2 } };
        level.stageinfo.pieces = new Data.pieceInfo[] { new Data.pieceInfo { x = 1, y = 0, type = 3 } };
        // The last step ends at the far corner, so for size 4 it reads "1,1>3,3".
        level.stagesolve = new Data.solveInfo { solve = new string[] { "0,0>1,0", "1,0>1,1", "1,1>" + (size - 1) + "," + (size - 1) } };
        return level;
    }

    private static void Print(string kind, Data.Package[] packages)
    {
        foreach (Data.Package package in packages)
        {
            System.Console.WriteLine(kind + " " + package.id + " " + package.name + " \"" + package.displayName + "\"");
            foreach (Data.Level level in package.infos)
            {
                // Print expects stageinfo, its arrays and stagesolve to be non-null, and a level
                // read back without them throws here.
                System.Console.WriteLine("  level " + level.id + " \"" + level.displayName + "\" time " + level.totaltime
                    + " cells " + level.stageinfo.cellSizex + "x" + level.stageinfo.cellSizey
                    + " balls " + level.stageinfo.balls.Length + " pieces " + level.stageinfo.pieces.Length
                    + " solve " + level.stagesolve.solve.Length);
            }
        }
    }
}
