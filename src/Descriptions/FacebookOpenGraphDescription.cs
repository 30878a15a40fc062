using System;
using System.Collections.Generic;
using System.Xml.Linq;

public class FacebookOpenGraphDescription : Description
{
    public string objectType;
    public string objectUrl;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        objectType = ParseStringXmlAttribute(element, "objectType");
        objectUrl = ParseStringXmlAttribute(element, "objectUrl");
    }

    public void Post(string action, Action<FacebookResponseType> callback, Dictionary<string, string> properties = null)
    {
        if (FacebookAccess.IsSessionValid() && FacebookAccess.HasPermission(FacebookPermissionType.publish_actions))
        {
            FacebookAccess.PostOpenGraphAction(action, objectType, objectUrl, properties, callback);
        }
        else if (callback != null)
        {
            callback(FacebookResponseType.DIDNT_SEND);
        }
    }
}
