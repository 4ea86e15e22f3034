<%@ WebService Language="C#" Class="Hospital.WebService.DBService" %>
