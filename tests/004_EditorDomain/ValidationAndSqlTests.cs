using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDomain
{
    public class ValidationAndSqlTests
    {
        [Fact]
        public void AnErrorCodeGivesAnErrorResultAndNoCodeGivesSuccess()
        {
            ValidResult error = ErrorManager.GetValidationResult(1001);

            Assert.True(error.IsError);
            Assert.Equal(1001, error.ErrorCode);
            Assert.False(string.IsNullOrEmpty(error.Message));
            Assert.False(ErrorManager.GetValidationResult().IsError);
        }

        [Fact]
        public void SortsAndGroupsRenderQuotedNamesAndCompareByTheirText()
        {
            SqlSort sort = new SqlSort() { TableName = "JW_Plan", ColumnName = "Name", Order = ESqlOrder.Desc };
            SqlGroup group = new SqlGroup() { ColumnName = "PlanID" };

            Assert.Equal("`JW_Plan`.`Name` Desc", sort.ToString());
            Assert.Equal("`PlanID`", group.ToString());
            Assert.Equal("", new SqlSort() { TableName = "JW_Plan" }.ToString());
            Assert.True(sort.Equals(new SqlSort() { TableName = "JW_Plan", ColumnName = "Name", Order = ESqlOrder.Desc }));
            Assert.False(sort.Equals(new SqlSort() { TableName = "JW_Plan", ColumnName = "Name", Order = ESqlOrder.Asc }));
        }
    }
}
