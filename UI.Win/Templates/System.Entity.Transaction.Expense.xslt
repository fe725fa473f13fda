<?xml version="1.0" encoding="utf-8"?>
<!-- 费用单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">费用单</xsl:variable>
  <xsl:variable name="header" select="'AssignAccountName:付款账户;'" />
  <xsl:variable name="columns" select="'ExpenseName:费用科目;Explanation:摘要;Amount:金额;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
