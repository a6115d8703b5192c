namespace EVMETOR.Client.Common
{
    /// <summary>
    /// The MapTo call the services make on an entity or a list of entities: the model (or list of
    /// models) through the maps registered with AutoMapper.
    /// </summary>
    public static class MapExtensions
    {
        public static TDestination MapTo<TDestination>(this object source)
        {
            return AutoMapper.Mapper.Map<TDestination>(source);
        }
    }
}
