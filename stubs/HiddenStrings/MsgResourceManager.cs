// Stand-in for the hidden message resource table that MsgResourceManager.GetMessageInfo(ResourceType, EditorResources)
// reads (BSeniorHotspotGuide.TrackAddRestore's log messages): a placeholder made from the key's index alone; nothing is decoded.
public enum ResourceType
{
    Frame
}

public enum EditorResources
{
    Editor_BLL_BSeniorHotspotGuide_04 = 4,
    Editor_BLL_BSeniorHotspotGuide_06 = 6,
    Editor_BLL_BSeniorHotspotGuide_07 = 7,
    Editor_BLL_BSeniorHotspotGuide_08 = 8
}

public static class MsgResourceManager
{
    public static string GetMessageInfo(ResourceType aType, EditorResources aKey)
    {
        return HiddenStrings.Placeholder.For((int)aKey);
    }
}
