<?xml version="1.0" encoding="utf-8"?>
<!-- 盘点调节单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">盘点调节单</xsl:variable>
  <xsl:variable name="header" select="'RepertoryName:仓库;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:产品;Spec:型号规格;PN:批号;_Quantity:账面数量;Quantity:数量增减;_Price:成本单价;Price:单价增减;_Amount:账面金额;Amount:金额增减;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
