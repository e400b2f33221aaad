<%@ WebService Language="C#" Class="WebService.WebServices4SLSM" %>
