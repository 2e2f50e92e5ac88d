// Stand-in for Google Play Games' SavedGameMetadataUpdate and its Builder: the description and play time written with a commit.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        private readonly string _description;
        private readonly TimeSpan? _playedTime;

        private SavedGameMetadataUpdate(Builder builder)
        {
            _description = builder._description;
            _playedTime = builder._playedTime;
        }

        public bool IsDescriptionUpdated
        {
            get { return _description != null; }
        }

        public string UpdatedDescription
        {
            get { return _description; }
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
            internal string _description;
            internal TimeSpan? _playedTime;

            public Builder WithUpdatedDescription(string description)
            {
                _description = description;
                return this;
            }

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
