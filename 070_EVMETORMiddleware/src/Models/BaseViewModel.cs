/*
 * Base class for view models that carry validation rules and can look up the column mapping of
 * their entity. GetConfigureMapping goes from the view model's runtime type to its AutoMapper
 * source type, and from there to the property mappings registered in EntityMappingCollection.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Core.BusinessRules;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class BaseViewModel
    {
        /// <summary>
        /// Set in the constructor to the runtime type, so in a subclass it holds the derived type,
        /// not BaseViewModel.
        /// </summary>
        public readonly Type _modelType;
        /// <summary>
        /// Model's Validation When the client submit data to server.
        /// </summary> 
        [JsonIgnore]
        public IList<BaseRule> BusinessRules { get; protected set; }

        public BaseViewModel()
        {
            _modelType = this.GetType();
            // Starts empty, so subclasses can add their rules without a null check.
            BusinessRules = new List<BaseRule>();
        }

        /// <summary>
        /// Returns null when no AutoMapper map targets this type, or when the entity mapping is
        /// null. Otherwise it returns the property whose ColumnName equals propertyName, ignoring
        /// case. SingleOrDefault throws if two columns match.
        /// </summary>
        public PropertyMapping GetConfigureMapping(string propertyName)
        {
            // Only the first map with this destination is used, even if several source types map
            // to it.
            var mapping = Mapper.GetAllTypeMaps().Where(m => m.DestinationType == GetType()).FirstOrDefault();
            if (mapping != null)
            {
                var entityMapping = EntityMappingCollection.Mappings[mapping.SourceType.FullName];
                if (entityMapping != null)
                {
                    return entityMapping.PropertyMappingCollection
                      .Where(p => p.ColumnName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }
    }
}
