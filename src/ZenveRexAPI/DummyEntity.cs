/*
 * Entity wrapper whose DummyType property reads and writes its type through NAPI.DummyEntity
 * calls.
 */
namespace ZenveRexAPI
{
    public class DummyEntity : Entity
    {
        internal DummyEntity(NetHandle handle) : base(handle)
        {
        }

        public int DummyType
        {
            get => NAPI.DummyEntity.GetDummyEntityType(this);
            set => NAPI.DummyEntity.SetDummyEntityType(this, value);
        }
    }
}
