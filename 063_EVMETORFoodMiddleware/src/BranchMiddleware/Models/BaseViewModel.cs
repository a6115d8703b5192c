/*
 * Base class for view models. Each instance records its runtime type and starts with an empty
 * business-rule list. GetConfigureMapping finds column mapping metadata for one property in three
 * steps: it finds the AutoMapper map that targets this view model's type, takes that map's source
 * entity type, and then looks up that entity's registered mapping.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AutoMapper;
    using Newtonsoft.Json;
    using EVMETOR.Food.Branch.Core.BusinessRules;
    using EVMETOR.Food.Branch.Core.Data.Mapping;

    /// <summary>
    /// Defines the <see cref="BaseViewModel" />.
    /// </summary>
    [Serializable]
    public class BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Defines the _modelType.
        /// </summary>
        public readonly Type _modelType = null;

        #endregion 字段

        #region 属性

        /// <summary>
        /// Gets the BusinessRules.
        /// </summary>
        [JsonIgnore]
        public IList<BaseRule> BusinessRules { get; protected set; }

        #endregion 属性

        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        public BaseViewModel()
        {
            // GetType returns the runtime type, so a derived view model stores its own type here,
            // not BaseViewModel.
            this._modelType = this.GetType();
            // Rules start empty for derived classes to add to; JsonIgnore keeps them out of
            // serialized output.
            this.BusinessRules = new List<BaseRule>();
        }

        #endregion 构造函数

        #region 公共方法

        /// <summary>
        /// The GetConfigureMapping.
        /// </summary>
        /// <param name="propertyName">The propertyName<see cref="string"/>.</param>
        /// <returns>The <see cref="PropertyMapping"/>.</returns>
        public PropertyMapping GetConfigureMapping(string propertyName)
        {
            var maps = Mapper.GetAllTypeMaps();
            // If several maps share this destination type, only the first one is used.
            var map = maps.Where(m => m.DestinationType == this.GetType()).FirstOrDefault();
            if (map != null)
            {
                // Entity mappings are keyed by the full name of the map's source type, not by the
                // view model type.
                var entMapping = EntityMappingCollection.Mappings[map.SourceType.FullName];
                if (entMapping != null)
                {
                    // Matching on ColumnName ignores case, so "DishNo" and "dishno" find the same
                    // mapping; SingleOrDefault throws if two mappings match.
                    var propertyMap = entMapping.PropertyMappingCollection.Where(p => p.ColumnName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                    return propertyMap;
                }
                else
                {
                    // A source type with no entity mapping yields null.
                    return null;
                }
            }
            else
            {
                // A view model type that no AutoMapper map targets yields null.
                return null;
            }
        }

        #endregion 公共方法
    }
}
