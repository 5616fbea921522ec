namespace SeniorTemplateSync
{
    /// <summary>
    /// Field names of the template files' component rows, as the column map (MappingCache) gives
    /// them to the records: the models' property names, and Template_Create for the cell that
    /// holds the component's template JSON.
    /// </summary>
    internal static class ModelParamName
    {
        public const string PlanID = "PlanID";
        public const string GroupID = "GroupID";
        public const string ID = "ID";
        public const string Template_Create = "Template";
        public const string Pause = "Pause";
        public const string OnlineStatus = "OnlineStatus";
        public const string Reason = "Reason";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string AppLibRelations = "AppLibRelations";
        public const string PhoneLibRelations = "PhoneLibRelations";
    }
}
