namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Column names that BGuides.CheckPara selects and writes. UUID, Tag and TreeUUID (the group the
    /// guide sits under, GroupUUID in JW_Guides) are the guides' own columns; the others keep the
    /// names the piece gives them, which no table of this product holds (see notes cp2.md).
    /// </summary>
    public static class EditorKeyWordStr
    {
        public const string UUID = "UUID";
        public const string Title = "Title";
        public const string UndergroundUnitsType = "UndergroundUnitsType";
        public const string DiameterClass = "DiameterClass";
        public const string DiameterClassUnit = "DiameterClassUnit";
        public const string OuterBaffleWidth = "OuterBaffleWidth";
        public const string OuterBaffleWidthUnit = "OuterBaffleWidthUnit";
        public const string InnerBaffleDepth = "InnerBaffleDepth";
        public const string InnerBaffleDepthUnit = "InnerBaffleDepthUnit";
        public const string LaneWaterLevelType = "LaneWaterLevelType";
        public const string WidthType = "WidthType";
        public const string LaneBottomHeight = "LaneBottomHeight";
        public const string LaneBottomHeightUnit = "LaneBottomHeightUnit";
        public const string LaneWaterLevel = "LaneWaterLevel";
        public const string LaneWaterLevelUnit = "LaneWaterLevelUnit";
        public const string Porosity = "Porosity";
        public const string InnerBaffleDistance = "InnerBaffleDistance";
        public const string InnerBaffleDistanceUnit = "InnerBaffleDistanceUnit";
        public const string ZaPoints = "ZaPoints";
        public const string Point = "Point";
        public const string OuterDis1 = "OuterDis1";
        public const string OuterDis1Unit = "OuterDis1Unit";
        public const string OuterDis2 = "OuterDis2";
        public const string OuterDis2Unit = "OuterDis2Unit";
        public const string OuterDis3 = "OuterDis3";
        public const string OuterDis3Unit = "OuterDis3Unit";
        public const string InnerDis1 = "InnerDis1";
        public const string InnerDis1Unit = "InnerDis1Unit";
        public const string InnerDis2 = "InnerDis2";
        public const string InnerDis2Unit = "InnerDis2Unit";
        public const string InnerDis3 = "InnerDis3";
        public const string InnerDis3Unit = "InnerDis3Unit";
        public const string TreeUUID = "GroupUUID";
        public const string Tag = "Tag";
    }
}
