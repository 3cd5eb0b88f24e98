<%@ Application Language="C#" Inherits="CloudForensics.Global" %>
