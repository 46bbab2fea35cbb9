<%-- 替身：公司服务器的 companyService/Service.asmx（实现在 Service.cs，程序集 bin/companyService.dll）。 --%>
<%@ WebService Language="C#" Class="companyService.Service" %>
