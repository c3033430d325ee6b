// Stand-in for Mapster (the served versions do not load on net48): copies the same-named
// properties of an object onto a new object of another type.
namespace Mapster
{
    public static class TypeAdapterExtensions
    {
        public static TDestination Adapt<TDestination>(this object source) where TDestination : new()
        {
            var destination = new TDestination();
            foreach (var property in source.GetType().GetProperties())
                typeof(TDestination).GetProperty(property.Name)?.SetValue(destination, property.GetValue(source));
            return destination;
        }
    }
}
