/// <summary>
/// Maps eight data types (balls, pieces, tiles, solutions, levels, packages, game data and a root)
/// to and from protobuf by hand. Each type has a Write and Read pair. GetKeyImpl turns a type into
/// its position in knownTypes, and Serialize and Deserialize switch on that position to the
/// matching pair. Writers skip zero ints, null strings and null list items, and wrap nested objects
/// in sub-items. Readers loop over field headers, create the target on the first field, append
/// repeated fields to any existing array and skip unknown field numbers.
/// </summary>
public sealed class DataBuilder : ProtoBuf.Meta.TypeModel
{
    public DataBuilder()
    {
    }
    /// <summary>
    /// The position of each type in this array is its key (0 for ballInfo through 7 for TileInfo),
    /// and the case labels in Serialize and Deserialize depend on it. Reordering, inserting or
    /// removing a type here means renumbering both switches in the same way.
    /// </summary>
    private static readonly System.Type[] knownTypes = new System.Type[] { typeof(Data.ballInfo), typeof(Data.GameData), typeof(Data.Level), typeof(Data.Package), typeof(Data.pieceInfo), typeof(Data.Root), typeof(Data.solveInfo), typeof(Data.TileInfo) };
    /// <summary>
    /// Writes x, y and type as varint fields 1, 2 and 3. A field whose value is 0 is left out, so a
    /// reader sees it as absent and keeps whatever value its object already holds. Negative values
    /// are not zero, so they are still written.
    /// </summary>
    private static void Write(Data.ballInfo obj, ProtoBuf.ProtoWriter writer)
    {
        // The check is on the exact runtime type, so an instance of a subclass is rejected instead
        // of being written with only the base fields.
        if (obj.GetType() != typeof(Data.ballInfo)) ThrowUnexpectedSubtype(typeof(Data.ballInfo), obj.GetType());
		if(obj.x != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.x, writer);
		}
		else
		{
		}
		if(obj.y != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.y, writer);
		}
		else
		{
		}
		if(obj.type != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.type, writer);
		}
		else
		{
		}
    }
    /// <summary>
    /// Fills obj from the current message or sub-item, or creates a new ballInfo if obj is null. It
    /// never returns null, because an empty message still produces an instance at the end.
    /// </summary>
    private static Data.ballInfo Read(Data.ballInfo obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        // ReadFieldHeader returns 0 or less when the current message or sub-item has no more
        // fields, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    // The instance is created only when the first field arrives, and NoteObject
				    // registers it with the reader at that moment.
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.ballInfo(), reader);
                    obj.x = reader.ReadInt32(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.ballInfo(), reader);
                    obj.y = reader.ReadInt32(); break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.ballInfo(), reader);
                    obj.type = reader.ReadInt32(); break;
                // Unknown field numbers are created for and then skipped, so data holding extra
                // fields still loads and the extra fields are dropped.
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.ballInfo(), reader);
                    reader.SkipField(); break;
            }
        }
        // Reached with obj still null only when the message had no fields at all, for example a
        // ballInfo whose x, y and type were all 0 when written.
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.ballInfo(), reader);
        return obj;
    }
    /// <summary>
    /// Writes dataString as field 1, dataInt as field 2 and key as field 100. Null strings and a
    /// zero dataInt are left out.
    /// </summary>
    private static void Write(Data.GameData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.GameData)) ThrowUnexpectedSubtype(typeof(Data.GameData), obj.GetType());
        // Only null is skipped. An empty string is written as a zero-length field and reads back
        // as an empty string, not as null.
        if(obj.dataString != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.dataString, writer);
        }
        else
        {
        }
		if(obj.dataInt != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.dataInt, writer);
		}
		else
		{
		}
        if(obj.key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.key, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Each field overwrites its member. If the same field number appears twice, the last value
    /// wins, and field 100 is read into key.
    /// </summary>
    private static Data.GameData Read(Data.GameData obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), reader);
                    obj.dataString=reader.ReadString(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), reader);
                    obj.dataInt = reader.ReadInt32(); break;
                case 100:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), reader);
                    obj.key=reader.ReadString(); break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the scalar fields 1 to 4 first, then the nested stageinfo (7) and stagesolve (8),
    /// then key (100). Field numbers 5 and 6 are not used here. If they appear in the input, Read
    /// skips them.
    /// </summary>
    private static void Write(Data.Level obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.Level)) ThrowUnexpectedSubtype(typeof(Data.Level), obj.GetType());
		if(obj.id != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.id, writer);
		}
		else
		{
		}
		if(obj.packid != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.packid, writer);
		}
		else
		{
		}
        if(obj.displayName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.displayName, writer);
        }
        else
        {
        }
		if(obj.totaltime != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.totaltime, writer);
		}
		else
		{
		}
        // A nested object goes out as a length-delimited field. StartSubItem and EndSubItem
        // bracket the inner Write so the writer can record the length of what lies between them.
        if(obj.stageinfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            // The token from StartSubItem must be passed to the matching EndSubItem after the
            // inner Write. An exception between the two leaves the sub-item open.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.stageinfo, writer);
            Write(obj.stageinfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else
        {
        }
        // Same sub-item pattern as stageinfo, holding a solveInfo. A null stagesolve writes
        // nothing, not an empty sub-item.
        if(obj.stagesolve != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.stagesolve, writer);
            Write(obj.stagesolve, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else
        {
        }
        if(obj.key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.key, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Reads id, packid, displayName and totaltime as plain values. Fields 7 and 8 are read as
    /// sub-items into stageinfo and stagesolve.
    /// </summary>
    private static Data.Level Read(Data.Level obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    obj.id = reader.ReadInt32(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    obj.packid = reader.ReadInt32(); break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    obj.displayName=reader.ReadString(); break;
                case 4:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    obj.totaltime = reader.ReadInt32(); break;
                case 7:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    {
                        // The existing stageinfo is passed in, so a field 7 merges into it instead
                        // of replacing it. A second field 7 in the same message only overwrites
                        // the members it carries.
                        Data.TileInfo newObject = obj.stageinfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Data.TileInfo newResult = Read(newObject, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newResult != null) 
                            obj.stageinfo = newResult;
                    }
                    break;
                case 8:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    {
                        // Merges into the existing stagesolve like stageinfo. Because solve
                        // strings are appended, two field 8 items give one solveInfo holding both
                        // sets of strings.
                        Data.solveInfo newObject = obj.stagesolve;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Data.solveInfo newResult = Read(newObject, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newResult != null) 
                            obj.stagesolve = newResult;
                    }
                    break;
                case 100:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    obj.key=reader.ReadString(); break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.Level(), reader);
        return obj;
    }
    /// <summary>
    /// Writes id, name and displayName as string fields 1 to 3, each Level in infos as its own
    /// field 4 sub-item, and key as field 100.
    /// </summary>
    private static void Write(Data.Package obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.Package)) ThrowUnexpectedSubtype(typeof(Data.Package), obj.GetType());
        if(obj.id != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.id, writer);
        }
        else
        {
        }
        if(obj.name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.name, writer);
        }
        else
        {
        }
        if(obj.displayName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.displayName, writer);
        }
        else
        {
        }
        if(obj.infos != null)
        {
			foreach (Data.Level item in obj.infos)
			{
			    // Null array slots are skipped. For example, infos [a, null, b] writes two field 4
			    // items and reads back as a two-element array, so indexes after a gap shift down.
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			    }
			}
        }
        if(obj.key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.key, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Reads the three strings and key by overwriting them. Field 4 items are collected into the
    /// infos array.
    /// </summary>
    private static Data.Package Read(Data.Package obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    obj.id=reader.ReadString(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    obj.name=reader.ReadString(); break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    obj.displayName=reader.ReadString(); break;
                case 4:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    {
                        // Repeated items are appended after any array already in obj.infos, not
                        // put in its place. Reading into an existing Package therefore grows
                        // infos.
                        Data.Level[] oldArr = obj.infos; Data.Level[] newArr;
                        System.Collections.Generic.List<Data.Level> list = new System.Collections.Generic.List<Data.Level>();
                        int field = reader.FieldNumber;
                        // The first item's header is already consumed by the outer loop.
                        // TryReadFieldHeader keeps taking the following items only while they
                        // carry the same field number, and stops without consuming anything else.
                        do {
                            // Each element starts from null, so it is always a fresh Level built
                            // by Read, never merged into an existing element.
                            Data.Level newObject = null;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Data.Level newResult = Read(newObject, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(newResult);
                        } while (reader.TryReadFieldHeader(field));
                        // Example: two existing Levels plus three just read gives a new array of
                        // length 5, with the old ones at indexes 0 and 1 and the new ones at 2 to
                        // 4. If field 4 items are split by another field, this case runs again and
                        // appends once more.
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new Data.Level[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.infos = newArr;
                    }
                    break;
                case 100:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    obj.key=reader.ReadString(); break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.Package(), reader);
        return obj;
    }
    /// <summary>
    /// Same layout as ballInfo: x, y and type as varint fields 1, 2 and 3, with zeros left out.
    /// </summary>
    private static void Write(Data.pieceInfo obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.pieceInfo)) ThrowUnexpectedSubtype(typeof(Data.pieceInfo), obj.GetType());
		if(obj.x != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.x, writer);
		}
		else
		{
		}
		if(obj.y != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.y, writer);
		}
		else
		{
		}
		if(obj.type != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.type, writer);
		}
		else
		{
		}
    }
    /// <summary>
    /// Same reading pattern as ballInfo, creating a pieceInfo on the first field or at the end if
    /// the message is empty.
    /// </summary>
    private static Data.pieceInfo Read(Data.pieceInfo obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.pieceInfo(), reader);
                    obj.x = reader.ReadInt32(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.pieceInfo(), reader);
                    obj.y = reader.ReadInt32(); break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.pieceInfo(), reader);
                    obj.type = reader.ReadInt32(); break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.pieceInfo(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.pieceInfo(), reader);
        return obj;
    }
    /// <summary>
    /// Writes gameData as a sub-item in field 1. Then it writes each non-null Package of
    /// PackageTables as field 2 and of TutorialTables as field 3. No key field is written for Root.
    /// </summary>
    private static void Write(Data.Root obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.Root)) ThrowUnexpectedSubtype(typeof(Data.Root), obj.GetType());
        if(obj.gameData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.gameData, writer);
            Write(obj.gameData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else
        {
        }
        if(obj.PackageTables != null)
        {
			foreach (Data.Package item in obj.PackageTables)
			{
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			    }
			}
        }
        // Both tables hold Package, and only the field number (2 or 3) tells them apart on the
        // wire. Swapping the numbers would load each table into the other.
        if(obj.TutorialTables != null)
        {
			foreach (Data.Package item in obj.TutorialTables)
			{
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			    }
			}
        }
    }
    /// <summary>
    /// Field 1 merges into the existing gameData. Fields 2 and 3 append Packages to PackageTables
    /// and TutorialTables respectively.
    /// </summary>
    private static Data.Root Read(Data.Root obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), reader);
                    {
                        // Passing the current gameData means values already set on it survive
                        // unless the incoming sub-item carries those fields.
                        Data.GameData newObject = obj.gameData;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Data.GameData newResult = Read(newObject, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newResult != null) 
                            obj.gameData = newResult;
                    }
                    break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), reader);
                    {
                        // Same append rule as Package.infos. Existing PackageTables entries stay
                        // first, followed by the newly read packages in input order.
                        Data.Package[] oldArr = obj.PackageTables; Data.Package[] newArr;
                        System.Collections.Generic.List<Data.Package> list = new System.Collections.Generic.List<Data.Package>();
                        int field = reader.FieldNumber;
                        do {
                            Data.Package newObject = null;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Data.Package newResult = Read(newObject, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(newResult);
                        } while (reader.TryReadFieldHeader(field));
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new Data.Package[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.PackageTables = newArr;
                    }
                    break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), reader);
                    {
                        // Identical to the PackageTables case except that it reads field 3 and
                        // assigns TutorialTables.
                        Data.Package[] oldArr = obj.TutorialTables; Data.Package[] newArr;
                        System.Collections.Generic.List<Data.Package> list = new System.Collections.Generic.List<Data.Package>();
                        int field = reader.FieldNumber;
                        do {
                            Data.Package newObject = null;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Data.Package newResult = Read(newObject, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(newResult);
                        } while (reader.TryReadFieldHeader(field));
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new Data.Package[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.TutorialTables = newArr;
                    }
                    break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), reader);
        return obj;
    }
    /// <summary>
    /// Writes each non-null string in solve as its own field 1 entry, in array order. Null entries
    /// leave no trace, so the read-back array is shorter.
    /// </summary>
    private static void Write(Data.solveInfo obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.solveInfo)) ThrowUnexpectedSubtype(typeof(Data.solveInfo), obj.GetType());
        if(obj.solve != null)
        {
			foreach (string item in obj.solve)
			{
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(item, writer);
			    }
			}
        }
    }
    /// <summary>
    /// Collects every field 1 string into solve, appending to any existing array. Other field
    /// numbers are skipped.
    /// </summary>
    private static Data.solveInfo Read(Data.solveInfo obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.solveInfo(), reader);
                    {
                        string[] oldArr = obj.solve; string[] newArr;
                        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                        int field = reader.FieldNumber;
                        do {
                            // Strings are read directly, with no StartSubItem or EndSubItem,
                            // because each field 1 is itself the whole length-delimited string.
                            list.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(field));
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new string[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.solve = newArr;
                    }
                    break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.solveInfo(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.solveInfo(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the two cell sizes as varints 1 and 2 and each non-null ball (3) and piece (4) as its
    /// own sub-item, then key as field 100.
    /// </summary>
    private static void Write(Data.TileInfo obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Data.TileInfo)) ThrowUnexpectedSubtype(typeof(Data.TileInfo), obj.GetType());
		if(obj.cellSizex != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.cellSizex, writer);
		}
		else
		{
		}
		if(obj.cellSizey != 0)
		{
        	ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        	ProtoBuf.ProtoWriter.WriteInt32(obj.cellSizey, writer);
		}
		else
		{
		}
        // Balls are written before pieces, but Read accepts fields 3 and 4 in any order or
        // interleaved, appending each run to its own array.
        if(obj.balls != null)
        {
			foreach (Data.ballInfo item in obj.balls)
			{
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			    }
			}
        }
        if(obj.pieces != null)
        {
			foreach (Data.pieceInfo item in obj.pieces)
			{
			    if(item != null)
			    {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			    }
			}
        }
        if(obj.key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.key, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Reads the cell sizes and key as single values and appends repeated ball and piece sub-items
    /// to the existing balls and pieces arrays.
    /// </summary>
    private static Data.TileInfo Read(Data.TileInfo obj, ProtoBuf.ProtoReader reader)
	{
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    obj.cellSizex = reader.ReadInt32(); break;
                case 2:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    obj.cellSizey = reader.ReadInt32(); break;
                case 3:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    {
                        // Each ball is read into a new instance, and the run of consecutive field
                        // 3 items is added after any balls already present.
                        Data.ballInfo[] oldArr = obj.balls; Data.ballInfo[] newArr;
                        System.Collections.Generic.List<Data.ballInfo> list = new System.Collections.Generic.List<Data.ballInfo>();
                        int field = reader.FieldNumber;
                        do {
                            Data.ballInfo newObject = null;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Data.ballInfo newResult = Read(newObject, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(newResult);
                        } while (reader.TryReadFieldHeader(field));
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new Data.ballInfo[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.balls = newArr;
                    }
                    break;
                case 4:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    {
                        // Same pattern for pieces under field 4. A field 4 run that comes after
                        // other fields appends to pieces again.
                        Data.pieceInfo[] oldArr = obj.pieces; Data.pieceInfo[] newArr;
                        System.Collections.Generic.List<Data.pieceInfo> list = new System.Collections.Generic.List<Data.pieceInfo>();
                        int field = reader.FieldNumber;
                        do {
                            Data.pieceInfo newObject = null;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Data.pieceInfo newResult = Read(newObject, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(newResult);
                        } while (reader.TryReadFieldHeader(field));
                        int oldLen = oldArr == null ? 0 : oldArr.Length;
                        newArr = new Data.pieceInfo[oldLen + list.Count];
                        if (oldLen != 0) oldArr.CopyTo(newArr, 0);
                        list.CopyTo(newArr, oldLen);
                        obj.pieces = newArr;
                    }
                    break;
                case 100:
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    obj.key = reader.ReadString(); break;
                default:					
				    if(obj==null)
					    ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
                    reader.SkipField(); break;
            }
        }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Data.TileInfo(), reader);
        return obj;
    }
    /// <summary>
    /// Returns the type's index in knownTypes, or -1 for a type not listed. Only the exact types in
    /// the array get a key, so a subclass gets -1.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        return System.Array.IndexOf(knownTypes, type);
    }
    /// <summary>
    /// Dispatches on the key from GetKeyImpl. A key outside 0 to 7 matches no case and writes
    /// nothing, and the cast throws if value is not of the type that key stands for.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter writer)
    {
        switch (key)
        {
            case 0: Write((Data.ballInfo)value, writer); break;
            case 1: Write((Data.GameData)value, writer); break;
            case 2: Write((Data.Level)value, writer); break;
            case 3: Write((Data.Package)value, writer); break;
            case 4: Write((Data.pieceInfo)value, writer); break;
            case 5: Write((Data.Root)value, writer); break;
            case 6: Write((Data.solveInfo)value, writer); break;
            case 7: Write((Data.TileInfo)value, writer); break;
        }
    }
    /// <summary>
    /// Casts the incoming value to the keyed type, so a null value starts a fresh object and an
    /// existing one is filled in place and returned.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader reader)
    {
        switch (key)
        {
            case 0: return Read((Data.ballInfo)value, reader);
            case 1: return Read((Data.GameData)value, reader);
            case 2: return Read((Data.Level)value, reader);
            case 3: return Read((Data.Package)value, reader);
            case 4: return Read((Data.pieceInfo)value, reader);
            case 5: return Read((Data.Root)value, reader);
            case 6: return Read((Data.solveInfo)value, reader);
            case 7: return Read((Data.TileInfo)value, reader);
            // Any key without a case returns null instead of an object.
            default: return null;
        }
    }
}
