/*
 * Extends JW_PhoneRpt without adding members, offering only a public parameterless constructor.
 */
namespace Editor.Domain.EditorDB
{
  public class MPhoneRpt  : JW_PhoneRpt
  {
    public MPhoneRpt()
    { 
    }

  }
}
