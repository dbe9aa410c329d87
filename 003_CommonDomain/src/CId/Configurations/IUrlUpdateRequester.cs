namespace Common.Domain.CId.Configurations;

/// <summary>Asks for a fresh address of a page (a page refuses an address whose session has expired).</summary>
public interface IUrlUpdateRequester
{
    void RequestUpdate(UrlType urlType);
}
