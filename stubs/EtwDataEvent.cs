// Stand-in for the EtwConsumer library, which reads Windows event-tracing sessions and can't run
// here: an event only keeps the provider id and event id that it was made with.
using System;

namespace EtwConsumer
{
    public struct EtwDataEventHeader
    {
        public Guid ProviderId;
        public int EventId;
    }

    public class EtwDataEvent
    {
        private readonly EtwDataEventHeader _header;

        public EtwDataEvent(Guid providerId, int eventId)
        {
            _header.ProviderId = providerId;
            _header.EventId = eventId;
        }

        public EtwDataEventHeader Header
        {
            get { return _header; }
        }
    }
}
