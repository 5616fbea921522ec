/*
 * Plain data holder for an account search entry: an item type plus two strings.
 */
namespace Report.Model.CommonEnum;

public class AccountSearchModel
{
	public AccountSearchItemType ItemType { get; set; }

	public string ItemText { get; set; }

	public string Text { get; set; }
}
