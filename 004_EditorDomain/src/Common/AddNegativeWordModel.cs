/*
 * Carries two lists of long ids, Negative and ExactNegative, which the constructor creates empty
 * so neither starts null.
 */
using System.Collections.Generic;

namespace Editor.Domain.Common
{
    public class AddNegativeWordModel
    {
        public List<long> Negative;
        public List<long> ExactNegative;
        public AddNegativeWordModel()
        {
            Negative = new List<long>();
            ExactNegative = new List<long>();
        }
    }
}
