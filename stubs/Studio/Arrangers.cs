// Stand-in for the studio's nailboard arrangers (host, not here): plain; they record what they
// were asked to arrange and move nothing.
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{
    public class HarnessArranger
    {
        private readonly FlexNailboard _board;
        private readonly Flex2DDrawingInputs _inputs;

        public HarnessArranger(FlexNailboard board, Flex2DDrawingInputs inputs)
        {
            _board = board;
            _inputs = inputs;
        }

        public List<string> LockedHarnesses { get; } = new List<string>();
        public int ArrangeCount { get; private set; }

        public void LockHarnessByIDW(List<string> harnessIDs) => LockedHarnesses.AddRange(harnessIDs);
        public void Arrange() => ArrangeCount++;
    }

    public class WireEndArranger
    {
        private readonly FlexNailboard _board;

        public WireEndArranger(FlexNailboard board)
        {
            _board = board;
        }

        public int ArrangeCount { get; private set; }
        public void Arrange() => ArrangeCount++;
    }
}
