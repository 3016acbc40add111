/*
 * Plain field-only classes that hold the level data: Root carries one GameData and two Package
 * arrays, each Package lists its Levels, and each Level pairs a TileInfo grid of balls and pieces
 * with a solveInfo list of steps.
 */
namespace Data
{
    public class ballInfo
    {
        public int x;
        public int y;
        public int type;
    }

    public class GameData
    {
        public string dataString;
        public int dataInt;
        public string key;
    }

    public class Level
    {
        public int id;
        /// <summary>
        /// This is an int while Package.id is a string, so the two values cannot be compared
        /// directly.
        /// </summary>
        public int packid;
        public string displayName;
        public int totaltime;
        public TileInfo stageinfo;
        public solveInfo stagesolve;
        public string key;
    }

    public class Package
    {
        public string id;
        public string name;
        public string displayName;
        public Level[] infos;
        public string key;
    }

    public class pieceInfo
    {
        public int x;
        public int y;
        public int type;
    }

    public class Root
    {
        public GameData gameData;
        public Package[] PackageTables;
        public Package[] TutorialTables;
    }

    public class solveInfo
    {
        public string[] solve;
    }

    public class TileInfo
    {
        public int cellSizex;
        public int cellSizey;
        public ballInfo[] balls;
        public pieceInfo[] pieces;
        public string key;
    }
}
