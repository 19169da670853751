/*
 * Keeps sprite atlases loaded from Resources in a dictionary keyed by the atlas asset's name, and
 * finds sprites either in one named atlas or in the first loaded atlas that has them. It is
 * reached through the SXSingleton base, so all callers share one dictionary.
 */
using System.Collections.Generic;
using SolsaVia;
using UnityEngine;
using UnityEngine.U2D;


public class EXAtlasManager : SXSingleton<EXAtlasManager>
{   

    /// <summary>
    /// Keyed by atlas.name, not by the Resources path passed to LoadAtlas.
    /// </summary>
    Dictionary<string, SpriteAtlas> m_Atlas = new Dictionary<string, SpriteAtlas>();

    public void LoadAtlas(string atlasfile)
    {
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(atlasfile);

        // Dictionary.Add throws if an atlas with the same name is already loaded. A path that
        // loads nothing is ignored.
        if (atlas)
            m_Atlas.Add(atlas.name, atlas);

    }

    void RemoveAtlas(string atlasfile)
    {
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(atlasfile);

        if (atlas)
            m_Atlas.Remove(atlas.name);
    }


    public Sprite GetSprite(string spriteName)
    {
        Sprite sprite = null;

        // Dictionary enumeration order decides which atlas wins when two atlases hold a sprite of
        // the same name.
        foreach (var atlas in m_Atlas)
        {
            sprite=atlas.Value.GetSprite(spriteName);

            if (sprite)
            {
                return sprite;
            }
        }

        return null;
    }

    public Sprite GetSprite(string spriteName, string atlasName)
    {
        SpriteAtlas atlas=null;
        if (m_Atlas.TryGetValue(atlasName, out atlas))
        {
            return atlas.GetSprite(spriteName);
        }

        return null;
    }

  
}
