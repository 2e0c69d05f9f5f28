namespace ExternalData
{
    /// <summary>
    /// In the shown requests, values that appear in the URL are kept out of the JSON body by
    /// [JsonIgnore].
    /// </summary>
    public interface IRequest
    {
        string URL { get; } // The endpoint of the request, relative to the web API's root.
    }
}
