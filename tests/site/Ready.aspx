<%@ Page Language="C#" %>ready
