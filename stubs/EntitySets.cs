// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client):
// EntityContainer, EntitySetOperations, EntitySet<T>, EntityCollection<T> and EntityRef<T>.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The operations an entity set allows.
    /// </summary>
    public enum EntitySetOperations
    {
        All
    }

    /// <summary>
    /// Holds one entity set for each entity type a context can load.
    /// </summary>
    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, object> _entitySets = new Dictionary<Type, object>();

        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            this._entitySets.Add(typeof(TEntity), new EntitySet<TEntity>(this));
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            if (!this._entitySets.TryGetValue(typeof(TEntity), out object entitySet))
            {
                throw new InvalidOperationException("This container has no entity set of type " + typeof(TEntity).Name + ".");
            }
            return ((EntitySet<TEntity>)(entitySet));
        }
    }

    /// <summary>
    /// The entities of one type that a context holds, one instance per identity.
    /// </summary>
    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly EntityContainer _container;

        private readonly List<TEntity> _entities = new List<TEntity>();

        internal EntitySet(EntityContainer container)
        {
            this._container = container;
        }

        /// <summary>
        /// Returns the held entity of the same identity, else holds the loaded one as Unmodified.
        /// </summary>
        internal TEntity Attach(TEntity entity)
        {
            TEntity held = this._entities.FirstOrDefault(e => Equals(e.GetIdentity(), entity.GetIdentity()));
            if ((held != null))
            {
                return held;
            }
            entity.Container = this._container;
            entity.EntityState = EntityState.Unmodified;
            this._entities.Add(entity);
            return entity;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this._entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entities on the many side of an association: those of the parent's context that the
    /// filter accepts, and those added to it.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;

        private readonly Func<TEntity, bool> _filter;

        private readonly Action<TEntity> _attach;

        private readonly Action<TEntity> _detach;

        private readonly List<TEntity> _added = new List<TEntity>();

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this._parent = parent;
            this._filter = entityPredicate;
            this._attach = attachAction;
            this._detach = detachAction;
        }

        public void Add(TEntity entity)
        {
            if (!this._added.Contains(entity))
            {
                this._added.Add(entity);
            }
            this._attach(entity);
        }

        public void Remove(TEntity entity)
        {
            this._added.Remove(entity);
            this._detach(entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            IEnumerable<TEntity> loaded = ((this._parent.Container == null) ? Enumerable.Empty<TEntity>() : this._parent.Container.GetEntitySet<TEntity>().Where(this._filter));
            return loaded.Union(this._added).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entity on the one side of an association: the one last assigned, else the one of the
    /// parent's context that the filter accepts.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;

        private readonly Func<TEntity, bool> _filter;

        private bool _assigned;

        private TEntity _entity;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this._parent = parent;
            this._filter = entityPredicate;
        }

        public TEntity Entity
        {
            get
            {
                if ((this._assigned || (this._parent.Container == null)))
                {
                    return this._entity;
                }
                return this._parent.Container.GetEntitySet<TEntity>().FirstOrDefault(this._filter);
            }
            set
            {
                this._entity = value;
                this._assigned = true;
            }
        }
    }
}
