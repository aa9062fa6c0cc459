/*
 * Describes how a configuration sync ended: a status made of OR-combined flags, the sync types
 * that were requested, and the ETags that changed. These are filled in before the completion event
 * is raised.
 */
using System;
using System.Collections.Generic;
using Dorsaren.Inf;

namespace Dorsaren.Domain.Config
{
    public class SyncEventArgs : EventArgs
    {
        /// <summary>
        /// Flags are OR-combined, e.g. success with a group conflict gives 3. cancel (22) contains
        /// the conflict bits 2 and 4, so a test against conflictMask also matches it.
        /// </summary>
        [Flags]
        public enum SyncCompletionStatus
        {
            success = 1,
            groupConflict = 2,
            userConfigConflict = 4,
            conflictMask = 6,
            error = 8,
            cancel = 16 + 4 + 2,
        }

        private readonly SyncCompletionStatus status;
        public SyncCompletionStatus Status { get { return this.status; } }

        public EntityTag UserConfigurationETag;
        public Dictionary<string, EntityTag> GroupETags = new Dictionary<string, EntityTag>();

        public SyncTypes types;

        public SyncEventArgs(SyncCompletionStatus status)
        {
            this.status = status;
        }

        public SyncEventArgs(SyncCompletionStatus status, SyncTypes types)
            : this(status)
        {
            this.types = types;
        }
    }
}
