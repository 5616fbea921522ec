/*
 * Extends JW_NegativeWord without adding members, offering only a public parameterless
 * constructor.
 */
namespace Editor.Domain.EditorDB
{
  public class MNegativeWord :JW_NegativeWord
  {
    public MNegativeWord()
    { }
  }
}
