// Stand-in for Privonex.MainSDK.V2.MyEnums.EFileYunType (the kinds of file that the maker's cloud
// file service keeps for a program): the members that the callers name.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum EFileYunType
    {
        None = 0,
        /// <summary>A program's settings backup.</summary>
        软件设置 = 1,
        TagsBackup = 2,
        FtDataKeyword = 3,
        FtDataBatch = 4,
        FtDataReDig = 5,
        FtDataLibrary = 6,
        /// <summary>An account's database backup.</summary>
        desktop_office365_data = 7,
    }
}
