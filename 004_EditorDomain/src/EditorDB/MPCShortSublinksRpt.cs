namespace Editor.Domain.EditorDB
{
    using System.ComponentModel;

    using Pro.Common;

    using Jw.Common;
    using Privonex.MainSDK.V2;

    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;


    
	/// <summary>
	/// Report row type with no members beyond the ones it inherits.
	/// </summary>
	public class MPCShortSublinksRpt: JW_PCShortSublinksRpt
	{

    }
}
