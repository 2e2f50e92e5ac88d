// Stand-in for Google Play Games' SavedGameMetadataUpdate and its Builder: the play time written with a commit.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Unlike the real update, only the played time can be set; there is no description or cover
    /// image.
    /// </summary>
    public struct SavedGameMetadataUpdate
    {
        private readonly TimeSpan? _playedTime;

        private SavedGameMetadataUpdate(Builder builder)
        {
            _playedTime = builder._playedTime;
        }

        public bool IsPlayedTimeUpdated
        {
            get { return _playedTime.HasValue; }
        }

        public TimeSpan? UpdatedPlayedTime
        {
            get { return _playedTime; }
        }

        public struct Builder
        {
            internal TimeSpan? _playedTime;

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                _playedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate(this);
            }
        }
    }
}
