<?xml version="1.0" encoding="utf-8"?>
<!-- 外部收发单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">外部收发单</xsl:variable>
  <xsl:variable name="header" select="'CompanyName:往来单位;RepertoryName:仓库;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:产品;Spec:型号规格;PN:批号;DC:收/发;Quantity:数量;'" />
  <xsl:variable name="totals" select="''" />
</xsl:stylesheet>
