/*
 * Gives a fixed list of SQL statements that add ten columns to the TrainingPlanAction table
 * through the IUpdateCommand interface. The DBKey argument is never read.
 */
using System;
using System.Collections.Generic;
using Editor.BLL.UpdateDB.Command;
using Editor.Domain.Common;

namespace UpdateCommandsMisc
{
    class TrainingPlanActionUiColumnsUpdate : IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {



                // Each statement adds one column, typed INT, TEXT or REAL, listed alphabetically
                // by column name.
                return new List<string>()
                {
"ALTER TABLE TrainingPlanAction ADD AutoSave INT;",
"ALTER TABLE TrainingPlanAction ADD ChooseDrop2InteractionPrefab INT;",
"ALTER TABLE TrainingPlanAction ADD ChooseTransform2InteractionPrefab INT;",
"ALTER TABLE TrainingPlanAction ADD SavePlace TEXT;",
"ALTER TABLE TrainingPlanAction ADD SaveRotate INT;",
"ALTER TABLE TrainingPlanAction ADD SkinType INT;",
"ALTER TABLE TrainingPlanAction ADD UIPlaceType INT;",
"ALTER TABLE TrainingPlanAction ADD UIPrefab TEXT;",
"ALTER TABLE TrainingPlanAction ADD UIRecoverTime REAL;",
"ALTER TABLE TrainingPlanAction ADD UIType INT;"
                };
            }
            catch (Exception e)
            {
                //记录日志
                IoC.Resolve<ILogSystem>().Print.Error(e);
                // When an exception is caught, it is logged and null is returned, so callers must
                // handle a null list as well as a filled one.
                return null;
            }
        }
    }
}
