/// <summary>
/// An NPC of the NPC table: its name and its head portrait (Image_2, a texture path).
/// </summary>
public class ModelNpc
{
    public string Name;
    public string Image_2;

    public void LoadConfig(WDBData db, WDBSheetLine line)
    {
        int col;
        db.GetFieldByName("Name", out col);
        Name = line.GetData<string>(col);
        db.GetFieldByName("Image_2", out col);
        Image_2 = line.GetData<string>(col);
    }
}
