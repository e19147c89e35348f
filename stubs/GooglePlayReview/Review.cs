// Stand-in for Google Play In-App Review (Google.Play.Review): the review flow is asked and
// launched at once with success; nothing is shown.
using System;
using UnityEngine;

namespace Google.Play.Review
{
    public enum ReviewErrorCode { NoError, ErrorRequestingFlow }
    public class PlayReviewInfo { }
    public class VoidResult { }

    public class PlayAsyncOperation<TResult, TError> : CustomYieldInstruction
    {
        private readonly TResult result;
        public PlayAsyncOperation(TResult result, TError error) { this.result = result; Error = error; }
        public TError Error { get; private set; }
        public TResult GetResult() { return result; }
        public override bool keepWaiting { get { return false; } }
    }

    public class ReviewManager
    {
        public PlayAsyncOperation<PlayReviewInfo, ReviewErrorCode> RequestReviewFlow()
        {
            Console.WriteLine("[review] review flow requested");
            return new PlayAsyncOperation<PlayReviewInfo, ReviewErrorCode>(new PlayReviewInfo(), ReviewErrorCode.NoError);
        }
        public PlayAsyncOperation<VoidResult, ReviewErrorCode> LaunchReviewFlow(PlayReviewInfo info)
        {
            Console.WriteLine("[review] review flow launched");
            return new PlayAsyncOperation<VoidResult, ReviewErrorCode>(new VoidResult(), ReviewErrorCode.NoError);
        }
    }
}
