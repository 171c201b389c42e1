// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client):
// Entity, EntityState, EntityKey and RoundtripOriginalAttribute, with the members the generated entities call.
namespace System.ServiceModel.DomainServices.Client
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Where an entity stands with the context that loaded it.
    /// </summary>
    public enum EntityState
    {
        Detached,
        Unmodified,
        Modified
    }

    /// <summary>
    /// Base class of the client entities. DataContractSerializer runs no constructor or field
    /// initialiser for it, so every field starts at its default.
    /// </summary>
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the state of this entity: Detached until a context loads it.
        /// </summary>
        public EntityState EntityState { get; internal set; }

        /// <summary>
        /// Gets the container of the context that holds this entity, or null.
        /// </summary>
        internal EntityContainer Container { get; set; }

        /// <summary>
        /// Computes a value from the key fields that identifies this entity.
        /// </summary>
        public virtual object GetIdentity()
        {
            return null;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if ((this.EntityState == EntityState.Unmodified))
            {
                this.EntityState = EntityState.Modified;
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Checks an incoming value against the property's validation attributes and refuses an
        /// edit of a property that is not editable; throws <see cref="ValidationException"/>.
        /// </summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            EditableAttribute editable = this.GetType().GetProperty(propertyName).GetCustomAttribute<EditableAttribute>();
            if (((editable != null) && !editable.AllowEdit && !(editable.AllowInitialValue && (this.EntityState == EntityState.Detached))))
            {
                throw new ValidationException("The " + propertyName + " field cannot be edited.");
            }
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }
    }

    /// <summary>
    /// Makes identities of entities whose key has several members.
    /// </summary>
    public static class EntityKey
    {
        /// <summary>
        /// Returns a key equal to every key created from equal values.
        /// </summary>
        public static object Create<T1, T2>(T1 value1, T2 value2)
        {
            return (value1, value2);
        }
    }

    /// <summary>
    /// Marks a member whose original value is sent back to the service on submit.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}
