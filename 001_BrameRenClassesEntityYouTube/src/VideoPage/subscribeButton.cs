/*
 * Plain data shapes for the secondary info block of a video page and for the top-level results
 * list that holds it. Results wraps Results2, whose contents list holds Content entries. Each
 * entry has slots for a primary info renderer, a secondary info renderer or an item section, and
 * any slot not set stays null. All types are public get/set auto-properties with no logic, so
 * unset int and bool values read as 0 and false.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SubscribeButton
    {
        public ButtonRenderer5 buttonRenderer { get; set; }
    }
    public class Title7
    {
        public string simpleText { get; set; }
    }
    public class WebCommandMetadata18
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }
    public class CommandMetadata18
    {
        public WebCommandMetadata18 webCommandMetadata { get; set; }
    }
    public class BrowseEndpoint3
    {
        public string browseId { get; set; }
    }
    public class NavigationEndpoint12
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata18 commandMetadata { get; set; }
        public BrowseEndpoint3 browseEndpoint { get; set; }
    }

    /// <summary>
    /// navigationEndpoint.browseEndpoint.browseId points a run at a browse target.
    /// navigationEndpoint is null when the run has no link.
    /// </summary>
    public class Run10
    {
        public string text { get; set; }
        public NavigationEndpoint12 navigationEndpoint { get; set; }
    }

    public class Content6
    {
        public List<Run10> runs { get; set; }
    }

    /// <summary>
    /// Each row has a title and a list of Content6 entries, each of which is its own run list, so
    /// one row can hold several linked texts.
    /// </summary>
    public class MetadataRowRenderer
    {
        public Title7 title { get; set; }
        public List<Content6> contents { get; set; }
        public string trackingParams { get; set; }
    }

    public class Row
    {
        public MetadataRowRenderer metadataRowRenderer { get; set; }
    }

    /// <summary>
    /// collapsedItemCount is a plain int that reads 0 when absent. The class doesn't relate it to
    /// the number of rows.
    /// </summary>
    public class MetadataRowContainerRenderer
    {
        public List<Row> rows { get; set; }
        public int collapsedItemCount { get; set; }
        public string trackingParams { get; set; }
    }

    public class MetadataRowContainer
    {
        public MetadataRowContainerRenderer metadataRowContainerRenderer { get; set; }
    }
    public class Run11
    {
        public string text { get; set; }
    }

    public class ShowMoreText
    {
        public List<Run11> runs { get; set; }
    }
    public class Run12
    {
        public string text { get; set; }
    }

    public class ShowLessText
    {
        public List<Run12> runs { get; set; }
    }

    /// <summary>
    /// descriptionCollapsedLines reads 0 and defaultExpanded reads false when absent.
    /// </summary>
    public class VideoSecondaryInfoRenderer
    {
        public Owner owner { get; set; }
        public Description description { get; set; }
        public SubscribeButton subscribeButton { get; set; }
        public MetadataRowContainer metadataRowContainer { get; set; }
        public ShowMoreText showMoreText { get; set; }
        public ShowLessText showLessText { get; set; }
        public string trackingParams { get; set; }
        public bool defaultExpanded { get; set; }
        public int descriptionCollapsedLines { get; set; }
    }

    public class Run13
    {
        public string text { get; set; }
    }

    public class Label
    {
        public List<Run13> runs { get; set; }
    }

    /// <summary>
    /// continuation holds a token string and label holds its display runs. Both are null when
    /// unset.
    /// </summary>
    public class NextContinuationData
    {
        public string continuation { get; set; }
        public string clickTrackingParams { get; set; }
        public Label label { get; set; }
    }

    public class Continuation
    {
        public NextContinuationData nextContinuationData { get; set; }
    }

    /// <summary>
    /// continuations is a list, so reading the next token means
    /// continuations[0].nextContinuationData.continuation, which throws if the list is null or
    /// empty.
    /// </summary>
    public class ItemSectionRenderer
    {
        public List<Continuation> continuations { get; set; }
        public string trackingParams { get; set; }
        public string sectionIdentifier { get; set; }
    }

    public class Content
    {
        public VideoPrimaryInfoRenderer videoPrimaryInfoRenderer { get; set; }
        public VideoSecondaryInfoRenderer videoSecondaryInfoRenderer { get; set; }
        public ItemSectionRenderer itemSectionRenderer { get; set; }
    }

    public class Results2
    {
        public List<Content> contents { get; set; }
        public string trackingParams { get; set; }
    }

    public class Results
    {
        public Results2 results { get; set; }
    }
}
