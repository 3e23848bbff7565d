/*
 * Tests cutting, copying and pasting audio parts through the shared ntrack.Instance song and
 * editing objects, on the new project that TestCaseNewPrj provides. Each test loads the same WAV
 * file as an audio track and splits it by cutting time spans. It then checks the part counts,
 * offsets and lengths that the edits leave behind. Within a test the order of steps matters,
 * because each assertion reads the layout left by the edits before it.
 */
using System;
using ntTest;
using nTrackCore;

namespace zalbeLia
{
    // Bugprojekt - new project and some action. 
    public class testMultipleCopyAndPaste : TestCaseNewPrj
    {
        /// <summary>
        /// Two tracks are loaded, so this test checks that one Cut splits parts on every loaded
        /// track and not only the first.
        /// </summary>
        public void testBase()
        {
            ntrack.Instance.Song.AddAudioTrack(@"\devel\tests\TestConcatenateMixdownRegression.wav");
            ntrack.Instance.Song.AddAudioTrack(@"\devel\tests\TestConcatenateMixdownRegression.wav");

            // The count is checked before any edit, so the later count of 2 can only come from the
            // Cut.
            assertTrue(ntrack.Instance.Song.GetTrack(0).numberOfParts == 1, "We have one part");

            // We split the 1 part of track 1 into 2 parts
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(10000), ntrack.Factory.TimeUnit(20000)));

            // We should get the same effect in track 2
            assertTrue(ntrack.Instance.Song.GetTrack(0).numberOfParts == 2, "Num parts==2");
            assertTrue(ntrack.Instance.Song.GetTrack(1).numberOfParts == 2, "Num parts track 2==2");
        }

        public void testCopySilence()
        {
            ntrack.Instance.Song.AddAudioTrack(@"\devel\tests\TestConcatenateMixdownRegression.wav");

            // We split the 1 part of track 1 into 2 parts
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(10000), ntrack.Factory.TimeUnit(20000)));
            // Split again.
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(30000), ntrack.Factory.TimeUnit(40000)));

            assertTrue(ntrack.Instance.Song.GetTrack(0).numberOfParts == 3, "Num parts==3 1");
            // Part 1 is the piece between the two cut spans, and its expected length of 9999 is
            // one less than the 10000-unit gap between 20000 and 30000.
            assertEquals(ntrack.Instance.Song.GetTrack(0).GetPartLengthWithSpeed(1), ntrack.Factory.TimeUnit(9999), "Part length with speed == 9999 1");

            // Cut in the middle of the three parts.
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(15000), ntrack.Factory.TimeUnit(35000)));

            // The paste below reuses exactly the span that was just cut, with track 0 selected as
            // its target.
            ntrack.Instance.editing.SelectTrack(0);
            // Then paste the part we just cut out again. This should get us to three parts.
            ntrack.Instance.editing.Paste(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(15000), ntrack.Factory.TimeUnit(35000)));

            // Cutting 15000 to 35000 removes part 1 and the inner ends of parts 0 and 2, so
            // getting three parts again depends on the paste.
            assertEquals(ntrack.Instance.Song.GetTrack(0).numberOfParts, 3, "Num parts==3 2");
            assertEquals(ntrack.Instance.Song.GetTrack(0).GetPartOffset(1), ntrack.Factory.TimeUnit(20001), "Part offset == 9999");
            // Part 1 must keep the 9999 length measured before the cut, so the cut-and-paste round
            // trip must not resize it.
            assertEquals(ntrack.Instance.Song.GetTrack(0).GetPartLengthWithSpeed(1), ntrack.Factory.TimeUnit(9999), "Part length with speed == 9999 2");
        }

        /// <summary>
        /// The copied span from 5000 to 45000 covers both cuts and all three parts, and the
        /// parameterless Paste is expected to produce a second track holding them.
        /// </summary>
        public void testMultiplePartsInSameTrack()
        {
            ntrack.Instance.Song.AddAudioTrack(@"\devel\tests\TestConcatenateMixdownRegression.wav");

            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(10000), ntrack.Factory.TimeUnit(20000)));

            // Split again.
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(30000), ntrack.Factory.TimeUnit(40000)));

            ntrack.Instance.editing.Copy(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(5000), ntrack.Factory.TimeUnit(45000)));

            // Paste away
            ntrack.Instance.editing.Paste();


            // Two channels means the paste made a new track instead of writing into track 0.
            assertEquals(ntrack.Instance.Song.GetChannels().Count, 2);
            assertEquals(ntrack.Instance.Song.GetTrack(1).numberOfParts, 3);

        }

        public void testTwoPartsInSameTrack()
        {
            ntrack.Instance.Song.AddAudioTrack(@"\devel\tests\TestConcatenateMixdownRegression.wav");

            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(10000), ntrack.Factory.TimeUnit(20000)));

            // Split again.
            ntrack.Instance.editing.Cut(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(30000), ntrack.Factory.TimeUnit(40000)));

            ntrack.Instance.editing.Copy(ntrack.Factory.TimeUnitSpan(ntrack.Factory.TimeUnit(5000), ntrack.Factory.TimeUnit(45000)));

            // Paste away
            ntrack.Instance.editing.Paste();

            assertEquals(ntrack.Instance.Song.GetChannels().Count, 2);
            assertEquals(ntrack.Instance.Song.GetTrack(1).numberOfParts, 3);
            // The last pasted part is expected to be 5000 units long, because the copy ended at
            // 45000, which is 5000 past the second cut's end at 40000.
            assertEquals(ntrack.Instance.Song.GetTrack(1).GetPartLength(2), ntrack.Factory.TimeUnit(5000));
        }
    }
}
