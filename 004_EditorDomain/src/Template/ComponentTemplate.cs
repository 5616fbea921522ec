/*
 * Plain data holders, one class per kind of page component, each made only of public fields with
 * no constructors or methods. Every string field starts as null and every long field as 0 until
 * something assigns it. Field names follow a pattern of content kind, then element kind, then a
 * slot number, so _1, _2 and _3 mark repeated slots of the same element within one component.
 */
namespace Editor.Domain.Template
{
public class Component_StructuredDescription //结构化描述组件(Component_StructuredDescription)
{
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_text_text_3;
}
public class Component_LabelText //标题文本(Component_LabelText)
{
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_click_url_link_1;
}
/// <summary>
/// Holds an image both as a URL and as a numeric id; nothing here keeps the two in agreement, so a
/// caller that sets one must set the other itself.
/// </summary>
public class Component_SingleGraph //单图(Component_SingleGraph)
{
	public string c_image_url;
	public long c_image_id;
}
/// <summary>
/// Pairs each link text with the click URL of the same number, giving three link slots under one
/// title text; a link is matched to its URL only by the shared numeric suffix.
/// </summary>
public class Component_ShortLabelSubChain //短标题子链(Component_ShortLabelSubChain)
{
	public string c_text_text_1;
	public string c_text_link_1;
	public string c_click_url_link_1;
	public string c_text_link_2;
	public string c_click_url_link_2;
	public string c_text_link_3;
	public string c_click_url_link_3;
}
public class Component_ShortSubchain //短子链(Component_ShortSubchain)
{
	public string c_text;
	public string c_click_url;
}
public class Component_LongLabelSubChain //长标题子链(Component_LongLabelSubChain)
{
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_click_url_link_1;
}
/// <summary>
/// Unlike the iOS classes below, this Android variant also carries a package name and version for
/// its one button.
/// </summary>
public class Component_SingleAndroidAppDownload //单安卓应用下载(Component_SingleAndroidAppDownload)
{
	public string c_text_button_1;
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_text_text_3;
	public string c_download_url_button_1;
	public string c_image_url_button_1;
	public long c_image_id_button_1;
	public string c_button_id_button_1;
	public string c_package_name_button_1;
	public string c_package_version_button_1;
}
public class Component_SingleIOSAppDownload //单IOS应用下载(Component_SingleIOSAppDownload)
{
	public string c_text_button_1;
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_text_text_3;
	public string c_download_url_button_1;
	public string c_image_url_button_1;
	public long c_image_id_button_1;
	public long c_button_id_button_1;
}
/// <summary>
/// Repeats the single Android download fields three times, one group per button slot, with button
/// text and descriptive text interleaved at the top in slot order.
/// </summary>
public class Component_AndroidMultiApp //安卓多个应用下载(Component_AndroidMultiApp)
{
	public string c_text_button_1;
	public string c_text_text_1;
	public string c_text_button_2;
	public string c_text_text_2;
	public string c_text_button_3;
	public string c_text_text_3;
	public string c_image_url_button_1;
	public long c_image_id_button_1;
	public string c_download_url_button_1;
	public long c_button_id_button_1;
	public string c_package_name_button_1;
	public string c_package_version_button_1;
	public string c_image_url_button_2;
	public long c_image_id_button_2;
	public string c_download_url_button_2;
	public long c_button_id_button_2;
	public string c_package_name_button_2;
	public string c_package_version_button_2;
	public string c_image_url_button_3;
	public long c_image_id_button_3;
	public string c_download_url_button_3;
	public long c_button_id_button_3;
	public string c_package_name_button_3;
	public string c_package_version_button_3;
}
/// <summary>
/// Same three-slot layout as the Android multi-app class, minus the package name and version
/// fields.
/// </summary>
public class Component_IOSMultiApp //IOS多个应用下载(Component_IOSMultiApp)
{
	public string c_text_button_1;
	public string c_text_text_1;
	public string c_text_button_2;
	public string c_text_text_2;
	public string c_text_button_3;
	public string c_text_text_3;
	public string c_image_url_button_1;
	public long c_image_id_button_1;
	public string c_download_url_button_1;
	public long c_button_id_button_1;
	public string c_image_url_button_2;
	public long c_image_id_button_2;
	public string c_download_url_button_2;
	public long c_button_id_button_2;
	public string c_image_url_button_3;
	public long c_image_id_button_3;
	public string c_download_url_button_3;
	public long c_button_id_button_3;
}
public class Component_ServiceBooking //服务预约(Component_ServiceBooking)
{
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_click_url_link_1;
}
public class Component_Telephone //电话拨打(Component_Telephone)
{
	public string c_text;
	public string c_click_url;
}
/// <summary>
/// Holds four text fields and one button text; no field here stores a target URL for the button.
/// </summary>
public class Component_Form //表单(Component_Form)
{
	public string c_text_text_1;
	public string c_text_text_2;
	public string c_text_text_3;
	public string c_text_text_4;
	public string c_text_button_1;
}
}
