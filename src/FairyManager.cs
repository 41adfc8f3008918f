using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's sprites (fairies): the list from the server, the shown and the selected sprite, the
/// ids that can be shown, the last attributes sent and the last training roll.
/// </summary>
public class FairyManager
{
    public List<S2CSprites.Sprites> Sprites = new List<S2CSprites.Sprites>();

    public int DisplaySpriteID;

    public int SelectFairy;

    public List<int> FairyList = new List<int>();

    public S2CSpriteOneAttr.SpriteAttr SpriteAttr;

    public PBSpriteTrainingValue TrainingValue;

    /// <summary>
    /// False while TrainingValue is a roll not saved yet.
    /// </summary>
    public bool TrainingSaved;

    public void Init(List<S2CSprites.Sprites> sprites)
    {
        Sprites = sprites;
    }

    /// <summary>
    /// The sprite shown with the role, or null when it has none.
    /// </summary>
    public S2CSprites.Sprites GetFairy()
    {
        foreach (S2CSprites.Sprites sprite in Sprites)
        {
            if (sprite.ID == DisplaySpriteID)
            {
                return sprite;
            }
        }
        return null;
    }

    public void SetExp(S2CSpriteOneAttr.SpriteAttr attr)
    {
        SpriteAttr = attr;
    }

    public void SetTrainingValue(PBSpriteTrainingValue value, bool saved)
    {
        TrainingValue = value;
        TrainingSaved = saved;
    }
}
