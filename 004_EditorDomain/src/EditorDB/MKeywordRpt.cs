/*
 * Extends JW_KeywordRpt without adding members, offering only a public parameterless constructor.
 */
namespace Editor.Domain.EditorDB
{
  public class MKeywordRpt :JW_KeywordRpt
  {
    public MKeywordRpt()
    { 
    }

  }
}
