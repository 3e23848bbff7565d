/*
 * Checks the host-side model types against small hand-built cases. It covers time values and
 * spans, stripe-id equality, the signal-path graph's roots, children, subtree sizes and subgraphs,
 * the usage statistics and host singletons, songs and channels built from mock parts, channel
 * heights, zoom scrolling, and the surround mocks that the editor tests depend on. The graph and
 * song tests build their data through local helpers, Link and Channel. The zoom tests count
 * repaints of a navigator control that was made with a handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using zalbeLia;
using zalbeLia.SignalPathGraph;

namespace Tests
{
    public class TimeTests
    {
        [Fact]
        public void AddAndSubtractGiveNewValuesAndLeaveTheOperandsAlone()
        {
            MTimeUnit a = new MTimeUnit(100), b = new MTimeUnit(250);
            // 100 + 250 = 350 and 100 - 250 = -150, and each call returns a new value.
            Assert.Equal(350, a.Add(b).Time);
            Assert.Equal(-150, a.Subtract(b).Time);
            Assert.Equal(100, a.Time);
            Assert.Equal(250, b.Time);
        }

        [Fact]
        public void SpanLengthIsEndMinusStartAndAnEmptySpanSaysSo()
        {
            Assert.Equal(150, new MTimeUnitSpan(new MTimeUnit(100), new MTimeUnit(250)).Length.Time);
            // Nothing orders the ends of a span, so a reversed span has a negative length.
            Assert.Equal(-150, new MTimeUnitSpan(new MTimeUnit(250), new MTimeUnit(100)).Length.Time);
            Assert.False(new MTimeUnitSpan(new MTimeUnit(0), new MTimeUnit(1)).IsEmpty());
            Assert.True(new MTimeUnitSpan().IsEmpty());
        }

        [Fact]
        public void TimeUnitsAreEqualByTime()
        {
            Assert.True(new MTimeUnit(5).Equals(new MTimeUnit(5)));
            Assert.False(new MTimeUnit(5).Equals(new MTimeUnit(6)));
            // Only another MTimeUnit can compare equal. A raw long holding the same number does
            // not.
            Assert.False(new MTimeUnit(5).Equals(5L));
        }
    }

    public class StripeIDTests
    {
        /// <summary>
        /// A different subclass with the same mode and order, used to show that equality ignores
        /// the concrete type.
        /// </summary>
        class OtherStripeID : MStripeID
        {
            public override StripeMode Mode { get { return StripeMode.Aux; } }
            public override int Order { get { return 3; } }
        }

        [Fact]
        public void StripeIDsAreEqualWhenModeAndOrderMatch()
        {
            ManagedStripeID aux3 = new ManagedStripeID(MStripeID.StripeMode.Aux, 3);
            Assert.True(aux3.Equals(new ManagedStripeID(MStripeID.StripeMode.Aux, 3)));
            // The cast selects the Equals(object) overload.
            Assert.True(aux3.Equals((object)new OtherStripeID()));
            Assert.False(aux3.Equals(new ManagedStripeID(MStripeID.StripeMode.Aux, 4)));
            Assert.False(aux3.Equals(new ManagedStripeID(MStripeID.StripeMode.Group, 3)));
        }

        [Fact]
        public void TheDefaultIsInvalidAndNullOrOtherObjectsAreNotEqual()
        {
            ManagedStripeID none = new ManagedStripeID();
            // A default id equals Invalid with order -1.
            Assert.True(none.Equals(new ManagedStripeID(MStripeID.StripeMode.Invalid, -1)));
            // Null is unequal through both overloads.
            Assert.False(none.Equals((MStripeID)null));
            Assert.False(none.Equals((object)null));
            Assert.False(none.Equals("Invalid"));
        }
    }

    public class SignalPathGraphTests
    {
        /// <summary>
        /// A link from one node to another, in the direction the signal flows.
        /// </summary>
        static Link<Node> Link(Node from, Node to)
        {
            Link<Node> link = new Link<Node>();
            link.From = from;
            link.To = to;
            return link;
        }

        /// <summary>
        /// New nodes for each test, because xUnit makes a new instance of this class per test.
        /// </summary>
        Node a = new Node(), b = new Node(), c = new Node(), d = new Node();

        GraphNode Graph()
        {
            // A->B->C and D->C: C is the only root, with children B and D.
            GraphNode graph = new GraphNode();
            graph.Links.Add(Link(a, b));
            graph.Links.Add(Link(b, c));
            graph.Links.Add(Link(d, c));
            return graph;
        }

        [Fact]
        public void RootsNodesAndChildren()
        {
            GraphNode graph = Graph();
            // C is the only node with no link leaving it. Its children are the nodes linking into
            // it, listed in link order.
            Assert.Equal(new List<Node> { c }, graph.GetRootNodes());
            // C appears in two links but is counted once.
            Assert.Equal(4, graph.GetAllNodes().Count);
            Assert.Equal(new HashSet<Node> { a, b, c, d }, new HashSet<Node>(graph.GetAllNodes()));
            Assert.Equal(new List<Node> { b, d }, graph.GetChildren(c));
            Assert.Empty(graph.GetChildren(a));
        }

        [Fact]
        public void SubtreeWidthAndDepth()
        {
            GraphNode graph = Graph();
            // Below C, the widest level holds B and D, so the width is 2. Below B there is only A,
            // so the width is 1.
            Assert.Equal(2, GraphNode.GetSubtreeMaxWidth(graph, c));
            Assert.Equal(1, GraphNode.GetSubtreeMaxWidth(graph, b));
            // C, B, A make three levels. A has nothing feeding it, so its depth is 1.
            Assert.Equal(3, GraphNode.GetSubtreeMaxDepth(graph, c));
            Assert.Equal(1, GraphNode.GetSubtreeMaxDepth(graph, a));
        }

        [Fact]
        public void ASubgraphKeepsBoundaryLinksWithTheOutsideEndNull()
        {
            // Only links that touch B are kept. A->B becomes null->B and B->C becomes B->null,
            // while D->C is dropped.
            GraphNode sub = GraphNode.CreateSubgraph(Graph(), new List<Node> { b });
            Assert.Equal(2, sub.Links.Count);
            Assert.Null(sub.Links[0].From);
            Assert.Same(b, sub.Links[0].To);
            Assert.Same(b, sub.Links[1].From);
            Assert.Null(sub.Links[1].To);
            // Because its outgoing link now ends in null, B becomes the root.
            Assert.Equal(new List<Node> { b }, sub.GetRootNodes());
        }
    }

    public class HostTests
    {
        class Counters : IUsageStatisticsWrapper
        {
            public int GetNumPlaybacks() { return 1; }
            public int GetNumRecordings() { return 2; }
            public int GetNumSongLoads() { return 3; }
            /// <summary>
            /// The value is larger than an int can hold, which checks that the full long is passed
            /// through.
            /// </summary>
            public long GetTotalRecordingLength() { return 5000000000L; }
        }

        [Fact]
        public void UsageStatisticsIsOneObjectCountingThroughItsWrapper()
        {
            Assert.Same(UsageStatistics.Instance, UsageStatistics.Instance);
            UsageStatistics.Instance.SetWrapper(new Counters());
            Assert.Equal(1, UsageStatistics.Instance.NumPlaybacks);
            Assert.Equal(2, UsageStatistics.Instance.NumRecordings);
            Assert.Equal(3, UsageStatistics.Instance.SongsLoaded);
            Assert.Equal(5000000000L, UsageStatistics.Instance.TotalRecordingLength);
        }

        [Fact]
        public void TheHostSingletonRefusesUntilTheHostHasCreatedIt()
        {
            // Neither getter returns anything until the host has created the singleton, and
            // nothing in these tests creates it.
            Assert.Throws<ApplicationException>(() => ntrack.Instance);
            Assert.Throws<ApplicationException>(() => ntrack.Factory);
        }
    }

    public class SongTests
    {
        /// <summary>
        /// The arguments are taken in pairs: offset, then length.
        /// </summary>
        static MockChannel Channel(params long[] offsetsAndLengths)
        {
            MockChannel channel = new MockChannel(false);
            for (int i = 0; i < offsetsAndLengths.Length; i += 2)
            {
                MockTrackItem item = new MockTrackItem();
                item.Offset = new MTimeUnit(offsetsAndLengths[i]);
                item.Length = new MTimeUnit(offsetsAndLengths[i + 1]);
                channel.AddPart(item);
            }
            return channel;
        }

        [Fact]
        public void TracksAndTotalLength()
        {
            MockSong song = new MockSong();
            // Parts at 0..100 and 200..250. The second channel runs 10..410 and the third is
            // empty.
            MockChannel first = Channel(0, 100, 200, 50);
            song.AddChannel(first);
            song.AddChannel(Channel(10, 400));
            song.AddChannel(Channel());
            Assert.Same(first, song.GetTrack(0));
            // The total length is the latest end, 410, not a sum of lengths.
            Assert.Equal(410, song.TotalLength.Time);
            Assert.Throws<ApplicationException>(() => song.GetChannels(MStripeID.StripeMode.Master));
        }

        [Fact]
        public void PartLengthWithSpeedDividesByTheSpeed()
        {
            MockChannel channel = Channel(0, 1000);
            ((ITrackItem)channel.Parts[0]).Speed = 2;
            Assert.Equal(1000, channel.GetPartLength(0).Time);
            // The plain length stays 1000, and with speed 2 it becomes 1000 / 2 = 500.
            Assert.Equal(500, channel.GetPartLengthWithSpeed(0).Time);
        }

        [Fact]
        public void AbsoluteHeightsIgnoreTheBaseAndRelativeOnesScaleIt()
        {
            Assert.Equal(40, new ChannelHeightAbsolute(40).GetHeight(200));
            // 0.5 of the 200 base is 100.
            Assert.Equal(100, new ChannelHeightRelative(0.5).GetHeight(200));
        }
    }

    public class ZoomTests
    {
        int invalidations;

        MockZoom Zoom()
        {
            // The handle is created first, because Invalidate raises Invalidated only on a control
            // that has one.
            Control navigator = new Control();
            navigator.CreateControl();
            navigator.Invalidated += delegate { invalidations++; };
            return new MockZoom(navigator);
        }

        [Fact]
        public void SetTopKeepsTheVisibleHeight()
        {
            MockZoom zoom = Zoom();
            zoom.Top = 10;
            zoom.Bottom = 30;
            invalidations = 0;
            // The visible height of 20 is kept, giving 50..70, with one repaint.
            zoom.SetTopAndMaintainZoom(50);
            Assert.Equal(50, zoom.Top);
            Assert.Equal(70, zoom.Bottom);
            Assert.Equal(1, invalidations);
        }

        [Fact]
        public void SetLeftKeepsTheVisibleLengthAndRepaintsTheNavigator()
        {
            MockZoom zoom = Zoom();
            zoom.XRange = new MTimeUnitSpan(new MTimeUnit(100), new MTimeUnit(300));
            invalidations = 0;
            // The visible length of 200 is kept, giving 1000..1200.
            zoom.SetLeftAndMaintainZoom(new MTimeUnit(1000));
            Assert.Equal(1000, zoom.XRange.Start.Time);
            Assert.Equal(1200, zoom.XRange.End.Time);
            Assert.Equal(1, invalidations);
        }
    }

    public class SurroundStandInTests
    {
        [Fact]
        public void TheSurroundTypeListsEightSpeakersWithTheLfeThird()
        {
            MockSurroundType type = new MockSurroundType();
            Assert.Equal(8, type.Speakers.Count);
            // Index 2 as the LFE and index 3 as Center are what the editor tests rely on.
            Assert.Equal(2, type.LFESpeaker);
            Assert.True(type.Speakers[2].IsLFE);
        }

        [Fact]
        public void TheParametersKeepStatesAndCoordinates()
        {
            MockSurroundParameters parameters = new MockSurroundParameters();
            parameters.SetSpeakerState(7, SpeakerState.Mute);
            parameters.SetInputState(1, SpeakerState.Solo);
            parameters.SetCoordinates(1, new PolarCoordinates(0.5, 0.75));
            Assert.Equal(SpeakerState.Mute, parameters.GetSpeakerState(7));
            // Untouched speakers, inputs and coordinates keep their defaults.
            Assert.Equal(SpeakerState.Normal, parameters.GetSpeakerState(6));
            Assert.Equal(SpeakerState.Solo, parameters.GetInputState(1));
            Assert.Equal(SpeakerState.Normal, parameters.GetInputState(0));
            Assert.Equal(new PolarCoordinates(0.5, 0.75), parameters.GetCoordinates(1));
            Assert.Equal(new PolarCoordinates(), parameters.GetCoordinates(0));
        }
    }
}
