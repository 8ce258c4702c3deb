<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Desculpe, ocorreu um erro.</h2>
    <% HandleErrorInfo erro = Model as HandleErrorInfo; %>
    <% if (erro != null) { %><p><%= Html.Encode(erro.Exception.Message) %></p><% } %>
</asp:Content>
