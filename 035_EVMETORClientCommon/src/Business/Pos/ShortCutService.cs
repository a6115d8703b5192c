/*
 * Reads and updates keyboard shortcut definitions stored in the local item data file, mapping
 * between ShortCut entities and ShortCutModel objects with AutoMapper's static Mapper. Exists and
 * GetShutCut both split shortcuts by usage type, where "pos" also covers rows with no UseType.
 * GetShutCut also drops three button entries from its result. The read methods log any exception
 * and return an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;

using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using AutoMapper;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class ShortCutService : IShortCutService
    {
        private IRepository<ShortCut> _shortCutRepository = null;

        public ShortCutService()
        {
            _shortCutRepository = new LocalRepository<ShortCut>(ClientConfig.Current.ItemDataFile,
                ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 修改快捷键
        /// </summary>
        /// <param name="model">快捷键实体模型</param>
        /// <returns>是否成功</returns>
        public bool Update(ShortCutModel model)
        {
            // Converts the model with the static AutoMapper configuration and returns the
            // repository's result unchanged.
            var buf = Mapper.Map<ShortCut>(model);
            return _shortCutRepository.Update(buf);
        }
        /// <summary>
        /// 判断快捷键是否存在
        /// </summary>
        /// <param name="id">预设</param>
        /// <param name="key">快捷键</param>
        /// <returns>true为存在</returns>
        public bool Exists(string id, string key, string type)
        {
            // True when a different button, one whose VchBtnName differs from id, already uses the
            // same key in the same usage type, with the key compared exactly and case-sensitively.
            // For "pos", rows with a null or empty UseType count as pos, and other types need a
            // UseType match ignoring case. Example: checking "F5" for button A under "table" finds
            // button B with key "F5" and UseType "Table", so the result is true. type must not be
            // null, since ToLower is called on it.
            var list = _shortCutRepository.DatabaseHelper.GetAll<ShortCut>().Where(x => x.VchBtnName != id).Where(x => string.Equals(x.ChCurrentShortCut, key))
                .Where(x => type.ToLower()=="pos" ? (x.UseType == null || x.UseType == "") || x.UseType.ToLower() == "pos" : x.UseType != null && x.UseType.ToLower() == type.ToLower()).ToList();
            if (list.Count > 0) return true;
            return false;
        }


        public IList<ShortCutModel> GetShutCut(string type)
        {
            try
            {
                // All rows are loaded and then filtered in memory.
                var data = _shortCutRepository.DatabaseHelper.GetAll<ShortCut>();
                var model = Mapper.Map<IList<ShortCutModel>>(data);

                // Any type other than "table" or "pos" keeps every shortcut. "table" leaves out
                // rows without a UseType, while "pos" includes them.
                if (type.ToLower()=="table")
                {
                    model = model.ToList().FindAll(x => x.UseType != null && x.UseType.ToLower() == "table");
                }
                else if (type.ToLower() == "pos")
                {
                    model = model.ToList().FindAll(x => (string.IsNullOrEmpty(x.UseType) || x.UseType.ToLower() == "pos" ));

                }
              
                if (model.Count == 0) return model;

                // The first btnDishCard, btnMore and btnMoreForTable entries are removed, with
                // names compared ignoring case. A row with a null VchBtnName throws here and ends
                // in the empty list from the catch.
                ShortCutModel cardmodel = model.FirstOrDefault(x => x.VchBtnName.Equals("btnDishCard", StringComparison.CurrentCultureIgnoreCase));
                if (cardmodel != null)
                {
                    model.Remove(cardmodel);
                }
                ShortCutModel othermodel = model.FirstOrDefault(x => x.VchBtnName.Equals("btnMore", StringComparison.CurrentCultureIgnoreCase));
                if (othermodel != null)
                {
                    model.Remove(othermodel);
                }

                ShortCutModel otherok = model.FirstOrDefault(x => x.VchBtnName.Equals("btnMoreForTable", StringComparison.CurrentCultureIgnoreCase));
                if (otherok != null)
                {
                    model.Remove(otherok);
                }
               

                return model;
            }
            catch (Exception ex)
            {
                // Errors are logged and an empty list is returned, so a failure looks the same to
                // callers as having no shortcuts.
                Logger.Error(ex);
                return new List<ShortCutModel>();
            }

        }

        /// <summary>
        /// Returns every shortcut mapped to models, with no filtering or removal. Errors give an
        /// empty list, as in GetShutCut.
        /// </summary>
        public IList<ShortCutModel> GetAll()
        {

            try
            {
                var data = _shortCutRepository.DatabaseHelper.GetAll<ShortCut>();
                var model = AutoMapper.Mapper.Map<IList<ShortCutModel>>(data);
                if (model.Count == 0)
                {

                    return model;
                }

                return model;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new List<ShortCutModel>();
            }

        }




    }
}
