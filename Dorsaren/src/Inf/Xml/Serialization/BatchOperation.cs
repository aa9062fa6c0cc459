/*
 * Plain holder that pairs a batch operation type with the entry object it applies to. The
 * parameterless constructor leaves both at their defaults, to be filled in through the properties.
 */
using System;

namespace Dorsaren.Inf.Xml.Serialization {
    public class BatchOperation {

        private BatchOperationType type;
        private object entry;

        public BatchOperation() {
        }

        public BatchOperation(BatchOperationType type, object entry) {
            this.type = type; this.entry = entry;
        }

        public BatchOperationType Type {
            get { return type; }
            set {
                type = value;
            }
        }
        public object Entry {
            get { return entry; }
            set { entry = value; }
        }
    }
}
