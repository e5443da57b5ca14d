/*
 * Prefetch hints held as two ints, each of which reads zero when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class PrefetchHintConfig
    {
        public int prefetchPriority { get; set; }
        public int countdownUiRelativeSecondsPrefetchCondition { get; set; }
    }
}
